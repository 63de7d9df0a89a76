/*
 * WPF page whose constructor only loads its XAML-defined content through InitializeComponent.
 */
namespace WizardPages {
    /// <summary>
    /// Intro5
    /// </summary>
    public partial class Intro5 : System.Windows.Controls.Page {
        public Intro5() {
            InitializeComponent();
        }
    }
}
