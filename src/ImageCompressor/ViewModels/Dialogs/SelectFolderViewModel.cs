/*
 * Sets the output folder for compressed images from the select-folder pop-up, using either one of
 * three preset user folders or a folder the user browses to. Both routes pass the base path
 * through CompressionService.GetCompressedImagesFolderPath and store the result in the static
 * CompressionFolderPath. They then mark the dialog exit as not canceled on MainViewModel before
 * closing the pop-up, so code waiting on the dialog can tell a choice was made.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using ImageCompressor.Localization;
using ImageCompressor.Services;
using System;
using System.Windows.Forms;

namespace ImageCompressor.ViewModels.Dialogs;

internal partial class SelectFolderViewModel : ObservableObject
{
    [RelayCommand]
    private void SetCompressionFolderPathAndContinue(SelectedFolder selectedFolder)
    {
        CompressionService.CompressionFolderPath = CompressionService.GetCompressedImagesFolderPath(GetSelectedPath(selectedFolder));

        MainViewModel.IsSelectFolderDialogBeingExited = MainViewModel.TaskCompletion.NotCanceled;

        MainViewModel.PopUpDialog.Close();
    }

    /// <summary>
    /// Handles a raw path from the folder browser, repeating the same three steps in the same order
    /// as the enum overload, with the flag set before Close.
    /// </summary>
    private static void SetCompressionFolderPathAndContinue(string compressionFolderPath)
    {
        CompressionService.CompressionFolderPath = CompressionService.GetCompressedImagesFolderPath(compressionFolderPath);

        MainViewModel.IsSelectFolderDialogBeingExited = MainViewModel.TaskCompletion.NotCanceled;

        MainViewModel.PopUpDialog.Close();
    }

    [RelayCommand]
    private static void More_Click()
    {
        FolderBrowserDialog folderDialog = new()
        {
            UseDescriptionForTitle = true,
            Description = ImageCompressorLoc.folderBrowserDialog_description
        };

        // Cancelling or closing the browser returns without touching the folder path or the exit
        // flag, and the pop-up stays open.
        if (folderDialog.ShowDialog() != DialogResult.OK)
        {
            return;
        }

        SetCompressionFolderPathAndContinue(folderDialog.SelectedPath);
    }

    internal static string GetSelectedPath(SelectedFolder selectedFolder)
    {
        // Any value outside the three named cases falls back to My Pictures, the same as Pictures.
        return selectedFolder switch
        {
            SelectedFolder.Pictures => Environment.GetFolderPath(Environment.SpecialFolder.MyPictures),
            SelectedFolder.Desktop => Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
            SelectedFolder.Documents => Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
            _ => Environment.GetFolderPath(Environment.SpecialFolder.MyPictures)
        };
    }
}
