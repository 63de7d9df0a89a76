/*
 * Back returns from the about page to a new SettingsView inside the same dialog frame.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using ImageCompressor.Views;

namespace ImageCompressor.ViewModels.SettingsDialog;

internal partial class AboutImageCompressorViewModel : ObservableObject
{
    [RelayCommand]
    private static void Back()
    {
        TextDialog.DialogFrame?.Navigate(new SettingsView());
    }
}
