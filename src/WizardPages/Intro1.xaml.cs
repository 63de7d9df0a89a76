/*
 * WPF page whose constructor only loads its XAML-defined content through InitializeComponent.
 */
namespace WizardPages {
    /// <summary>
    /// Intro1
    /// </summary>
    public partial class Intro1 : System.Windows.Controls.Page {
        public Intro1() {
            InitializeComponent();
        }
    }
}
