/*
 * Builds the about view and binds a new AboutImageCompressorViewModel as its data context.
 */
using ImageCompressor.ViewModels.SettingsDialog;

namespace ImageCompressor.Views;

public partial class AboutImageCompressorView
{

        public AboutImageCompressorView()
        {
                InitializeComponent();

                this.DataContext = new AboutImageCompressorViewModel();
        }
}
