/*
 * Handles the buttons of the compression review pop-up through static relay commands. The feedback
 * and never-show-again commands set the flag on the shared App.Settings and save it before acting.
 * Only the never-show-again and later commands close the pop-up.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using ImageCompressor.Services;

namespace ImageCompressor.ViewModels.Dialogs;

internal partial class ReviewViewModel : ObservableObject
{
    [RelayCommand]
    private static void OpenFeedbackLink_Click()
    {
        App.Settings.CompressionReviewNeverShowAgain = true;

        SettingsManager.SaveSettings(App.Settings);

        SettingsDialog.SettingsViewModel.OpenFeedbackLink();
    }

    [RelayCommand]
    private static void NeverShowAgain_Click()
    {
        App.Settings.CompressionReviewNeverShowAgain = true;

        SettingsManager.SaveSettings(App.Settings);

        MainViewModel.PopUpDialog.Close();
    }

    [RelayCommand]
    private static void Later_Click()
    {
        MainViewModel.PopUpDialog?.Close();
    }
}
