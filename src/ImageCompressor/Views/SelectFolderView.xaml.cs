/*
 * Builds the view with a new SelectFolderViewModel and gives PictureButton initial keyboard focus.
 */
using ImageCompressor.ViewModels.Dialogs;
using CommunityToolkit.Mvvm.Messaging;

namespace ImageCompressor.Views;

public partial class SelectFolderView
{
    public SelectFolderView()
    {
        InitializeComponent();

        DataContext = new SelectFolderViewModel();
        PictureButton.Focus();
    }
}
