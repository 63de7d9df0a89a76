/*
 * Wraps the given content in a dialog frame with its own view model, publishes that frame
 * statically, and closes MainViewModel.PopUpDialog on Escape.
 */
using System.Windows.Controls;
using System.Windows.Input;
using ImageCompressor.ViewModels.Dialogs;
using ImageCompressor.ViewModels;

namespace ImageCompressor.Views;

public partial class TextDialog
{
        public static Frame? DialogFrame;

        public TextDialog(object sourceFrame)
        {
                InitializeComponent();

                DialogFrame = TextDialogFrame;

                this.DataContext = new TextDialogViewModel();

                // Navigate takes any content object, so sourceFrame can be a page or another
                // element rather than a URI.
                TextDialogFrame.Navigate(sourceFrame);

                CloseXButton.Focus();
        }

        private void HandelEsc(object sender, KeyEventArgs e)
        {
                if (e.Key == Key.Escape)
                        MainViewModel.PopUpDialog.Close();
        }
}
