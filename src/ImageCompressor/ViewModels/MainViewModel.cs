/*
 * Drives the main page: files from the browse dialog, a drop or the clipboard all end in
 * CompressImages. That method allows one run at a time and picks the output folder. It runs
 * CompressionService and the preview copies on a worker thread, then reports the counts and opens
 * the drawer. Static members hold what other views share: the open popup, the folder dialog's
 * outcome and the preview paths that ShowDrawer reads. The _cancellation field both blocks a
 * second run and carries Cancel to the service's token.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using HandyControl.Controls;
using ImageCompressor.Localization;
using ImageCompressor.Models.Settings;
using ImageCompressor.Services;
using ImageCompressor.ViewModels.Dialogs;
using ImageCompressor.Views;
using ImageCompressor.Views.Drawer;
using Microsoft.Win32;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace ImageCompressor.ViewModels;

internal partial class MainViewModel : ObservableObject
{
    public enum TaskCompletion
    {
        NotCanceled,
        Canceled
    }

    /// <summary>
    /// The open popup; each new one replaces it.
    /// </summary>
    public static Dialog? PopUpDialog { get; set; }

    /// <summary>
    /// Canceled until the select-folder dialog sets NotCanceled for a chosen folder.
    /// </summary>
    public static TaskCompletion IsSelectFolderDialogBeingExited { get; set; }

    /// <summary>
    /// Preview copies of the compressed images, in the order of CompressedImages.
    /// </summary>
    public static List<string> ImagesInDrawerCoverFlow { get; private set; } = new();

    /// <summary>
    /// Visible only from the moment a folder is settled until the run ends, so Cancel is reachable
    /// just then.
    /// </summary>
    [ObservableProperty] private Visibility _cancelButtonVisibility = Visibility.Collapsed;

    private readonly CompressionService _compressionService = CompressionService.Instanz;

    /// <summary>
    /// Set while a compression runs, from the folder choice to the results.
    /// </summary>
    private CancellationTokenSource? _cancellation;

    [RelayCommand]
    private Task Browse()
    {
        OpenFileDialog fileDialog = new()
        {
            Multiselect = true,
            Filter = "Images|*.jpg;*.jpeg;*.png;*.webp"
        };

        if (fileDialog.ShowDialog() != true)
        {
            return Task.CompletedTask;
        }

        return CompressImages(fileDialog.FileNames);
    }

    [RelayCommand]
    private Task FileDrop(DragEventArgs e)
    {
        // A drop of anything other than files yields no string array and is ignored.
        if (e.Data.GetData(DataFormats.FileDrop) is not string[] imagePaths)
        {
            return Task.CompletedTask;
        }

        return CompressImages(imagePaths);
    }

    [RelayCommand]
    private Task Page_KeyDown(KeyEventArgs e)
    {
        // Modifiers must equal Control exactly, so Ctrl+Shift+V, for instance, does not paste.
        if (e.Key != Key.V || Keyboard.Modifiers != ModifierKeys.Control)
        {
            return Task.CompletedTask;
        }

        return Paste();
    }

    /// <summary>
    /// Pastes the clipboard's files, or its bitmap saved as PNG into the temp folder.
    /// </summary>
    [RelayCommand]
    private Task Paste()
    {
        if (Clipboard.ContainsFileDropList())
        {
            return CompressImages(Clipboard.GetFileDropList().Cast<string>().ToArray());
        }

        if (!Clipboard.ContainsImage())
        {
            Growl.Info(ImageCompressorLoc.main_copyAndPaste_noImage);
            return Task.CompletedTask;
        }

        Directory.CreateDirectory(CompressionService.GetTmpFolderPathWithFolder());
        // A paste at 14:03:07 gives a name ending in _140307.png; File.Create replaces an existing
        // file of that name.
        var imagePath = Path.Combine(CompressionService.GetTmpFolderPathWithFolder(), $"Image_{DateTime.Now:yyyyMMdd_HHmmss}.png");

        using (var stream = File.Create(imagePath))
        {
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(Clipboard.GetImage()));
            encoder.Save(stream);
        }

        return CompressImages([imagePath]);
    }

    [RelayCommand]
    private void Cancel()
    {
        // Only signals the token; the service checks it between images, so the image being written
        // still finishes.
        _cancellation?.Cancel();
    }

    private async Task CompressImages(string[] imagePaths)
    {
        // A request while a run is active is refused with a notice, not queued.
        if (_cancellation != null)
        {
            Growl.Info(ImageCompressorLoc.compression_warning);
            return;
        }

        _cancellation = new CancellationTokenSource();
        var cancellationToken = _cancellation.Token;

        try
        {
            // The first path is read at index 0, so the array needs at least one path; an empty
            // one throws IndexOutOfRangeException, which the catch shows as an error.
            if (!await SetCompressionFolderPath(imagePaths[0]))
            {
                return;
            }

            CancelButtonVisibility = Visibility.Visible;
            // Read on the UI thread before the worker starts, so a quality change during the run
            // does not reach it.
            var quality = App.Settings.Quality;

            await Task.Run(() =>
            {
                _compressionService.CompressImages(imagePaths, quality, cancellationToken);
                // Previews are built on the worker as well, one per CompressedImages entry in the
                // same order; if one throws, the await rethrows into the catch and no results are
                // shown.
                ImagesInDrawerCoverFlow = _compressionService.CompressedImages.Select(CompressionService.CreatePreview).ToList();
            });

            // True when Cancel was pressed at any point before this check, even during the preview
            // step after the last image.
            ShowResults(cancellationToken.IsCancellationRequested);
            ShowDrawer();

            // The review popup follows only a run that was not cancelled, and only while its
            // never-show-again setting is off.
            if (!cancellationToken.IsCancellationRequested && !App.Settings.CompressionReviewNeverShowAgain)
            {
                PopUpDialog = Dialog.Show(new TextDialog(new ReviewView()));
            }
        }
        catch (Exception exception)
        {
            Growl.Error(exception.Message);
        }
        finally
        {
            // Cleared whether the run finished, returned early without a folder or threw, so the
            // next request can start.
            _cancellation = null;
            CancelButtonVisibility = Visibility.Collapsed;
        }
    }

    /// <summary>
    /// With the auto folder on, the folder from the settings; else the select-folder dialog, and
    /// false when it closed without a choice.
    /// </summary>
    private static async Task<bool> SetCompressionFolderPath(string firstImagePath)
    {
        if (App.Settings.AutoFolder)
        {
            // The compressed-folder name is appended to the base folder; by default, with the
            // source-folder choice, images go to a "Compressed Images" folder beside the first
            // image.
            CompressionService.CompressionFolderPath = CompressionService.GetCompressedImagesFolderPath(GetAutoFolderPath(firstImagePath));
            return true;
        }

        // Reset before showing so that any close without a chosen folder reads as cancelled; the
        // await resumes only after the dialog window has closed.
        IsSelectFolderDialogBeingExited = TaskCompletion.Canceled;
        PopUpDialog = Dialog.Show(new TextDialog(new SelectFolderView()));
        await PopUpDialog.Closed;

        return IsSelectFolderDialogBeingExited == TaskCompletion.NotCanceled;
    }

    private static string GetAutoFolderPath(string imagePath)
    {
        // Indexes 3 and 4 are handled here; any other index is cast to SelectedFolder and resolved
        // by SelectFolderViewModel.
        return App.Settings.AutoFolderComboBoxSelectedIndex switch
        {
            AppSettings.AutoFolderSourceDirectoryIndex => Path.GetDirectoryName(imagePath)!,
            AppSettings.AutoFolderMoreIndex => App.Settings.AutoFolderMorePath,
            var index => SelectFolderViewModel.GetSelectedPath((SelectedFolder)index)
        };
    }

    private void ShowResults(bool isCanceled)
    {
        if (isCanceled)
        {
            // On cancel, ImageDropCount counts only the images finished before the stop.
            Growl.Info(ImageCompressorLoc.compservice_cancelMessage1 + "\n"
                + string.Format(ImageCompressorLoc.compservice_cancelMessage2, _compressionService.ImageDropCount));
        }
        else if (_compressionService.ImageDropCount > 0)
        {
            Growl.Success(string.Format(ImageCompressorLoc.success_growlMessage_1, _compressionService.ImageDropCount) + "\n"
                + string.Format(ImageCompressorLoc.success_growlMessage_2, CompressionService.CompressionFolderPath));
        }

        if (_compressionService.FailedCount > 0)
        {
            Growl.Error(string.Format(ImageCompressorLoc.main_notCompressedCount, _compressionService.FailedCount));
        }

        if (_compressionService.NotSupportedCount > 0)
        {
            Growl.Info(string.Format(ImageCompressorLoc.main_formatNotSupported, _compressionService.NotSupportedCount));
        }
    }

    /// <summary>
    /// The drawer opens on the first compressed image, or on the empty view when there is none.
    /// </summary>
    [RelayCommand]
    private void ShowDrawer()
    {
        _compressionService.ListIndex = 0;

        if (_compressionService.CompressedImages.Count == 0)
        {
            MainView.FrameOfDrawer?.Navigate(new DrawerEmptyView());
            return;
        }

        MainView.FrameOfDrawer?.Navigate(new DrawerContentView());
        // Filled after navigating, from the last run's previews; nothing is added while the static
        // ImageCoverFlow is null.
        DrawerContentView.ImageCoverFlow?.AddRange(ImagesInDrawerCoverFlow);
    }

    [RelayCommand]
    private static void ShowSettings()
    {
        PopUpDialog = Dialog.Show(new TextDialog(new SettingsView()));
    }

    [RelayCommand]
    private static void ShowInformation()
    {
        WindowFrame.Frame?.Navigate(new InformationView());
    }
}
