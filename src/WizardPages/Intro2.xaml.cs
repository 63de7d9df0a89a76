/*
 * WPF page whose constructor only loads its XAML-defined content through InitializeComponent.
 */
namespace WizardPages {
    /// <summary>
    /// Intro2
    /// </summary>
    public partial class Intro2 : System.Windows.Controls.Page {
        public Intro2() {
            InitializeComponent();
        }
    }
}
