/*
 * Closes the shared pop-up from the text dialog, doing nothing when no pop-up is set.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace ImageCompressor.ViewModels.Dialogs;

internal partial class TextDialogViewModel : ObservableObject
{
    [RelayCommand]
    private static void ExitDialog()
    {
        MainViewModel.PopUpDialog?.Close();
    }
}
