/*
 * Builds the review view with a new ReviewViewModel and gives reviewButton initial focus.
 */
using ImageCompressor.ViewModels.Dialogs;
using CommunityToolkit.Mvvm.Messaging;

namespace ImageCompressor.Views;

public partial class ReviewView
{
    public ReviewView()
    {
        InitializeComponent();

        DataContext = new ReviewViewModel();
        reviewButton.Focus();
    }
}
