/*
 * WPF page whose constructor only loads its XAML-defined content through InitializeComponent.
 */
namespace WizardPages {
    /// <summary>
    /// Intro4
    /// </summary>
    public partial class Intro4 : System.Windows.Controls.Page {
        public Intro4() {
            InitializeComponent();
        }
    }
}
