/*
 * WPF page whose constructor only loads its XAML-defined content through InitializeComponent.
 */
namespace WizardPages {
    /// <summary>
    /// Intro3
    /// </summary>
    public partial class Intro3 : System.Windows.Controls.Page {
        public Intro3() {
            InitializeComponent();
        }
    }
}
