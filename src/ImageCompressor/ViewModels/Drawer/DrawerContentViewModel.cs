/*
 * Backs the drawer that shows details of one compressed image at a time and acts on that image.
 * The shared CompressionService holds the list of compressed images and the current ListIndex.
 * Every command reads the entry at that index, while the navigation commands and the mouse-wheel
 * handler move the index within bounds and then refresh the displayed text. The constructor fills
 * the text straight away, so the list must hold an entry at ListIndex before the drawer is
 * created. File actions first check that the image still exists and report problems through Growl
 * notices; a successful move updates the stored path and shows a Windows toast.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using HandyControl.Controls;
using ImageCompressor.Localization;
using ImageCompressor.Services;
using ImageCompressor.Views.Drawer;
using Microsoft.Toolkit.Uwp.Notifications;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using Clipboard = System.Windows.Forms.Clipboard;
using Image = System.Drawing.Image;
using Math = System.Math;

namespace ImageCompressor.ViewModels.Drawer;

public partial class DrawerContentViewModel : ObservableObject
{
    [ObservableProperty] private string _drawerImageNameText;
    [ObservableProperty] private string _drawerShieldOriginalText;
    [ObservableProperty] private string _drawerShieldCompressedText;
    [ObservableProperty] private string _drawerShieldQualityText;
    [ObservableProperty] private string _drawerShieldTotalReduceImageSizeInPercentage;
    [ObservableProperty] private string _drawerShieldExtensionText;
    [ObservableProperty] private Visibility _navigationArrowsVisibility = Visibility.Collapsed;

    /// <summary>
    /// Same instance the rest of the app uses, so changes made here to ListIndex and ImagePath are
    /// kept in the service.
    /// </summary>
    private readonly CompressionService _compressionService = CompressionService.Instanz;

    public DrawerContentViewModel()
    {
        UpdateNavigationArrowsVisibility();
        SetDrawerInformation();
    }

    private void UpdateNavigationArrowsVisibility()
    {
        // Only ever switches the arrows on; with one image or none they keep the Collapsed field
        // default.
        if (MainViewModel.ImagesInDrawerCoverFlow.Count > 1)
        {
            NavigationArrowsVisibility = Visibility.Visible;
        }
    }

    private void SetDrawerInformation()
    {
        // Reads the current entry field by field, and an out-of-range ListIndex throws here.
        var imageName = _compressionService.CompressedImages[_compressionService.ListIndex].ImageName;
        // Sizes are shown in whole kilobytes, and the percentage below is worked out from these
        // rounded values, not from raw bytes.
        var originalSize = BytesToKilobytes(_compressionService.CompressedImages[_compressionService.ListIndex].OriginalSize);
        var compressedSize = BytesToKilobytes(_compressionService.CompressedImages[_compressionService.ListIndex].CompressedSize);
        var extension = _compressionService.CompressedImages[_compressionService.ListIndex].Extension;
        var quality = _compressionService.CompressedImages[_compressionService.ListIndex].Quality;
        var totalReducedImageSize = GetImageSizeDifferenceInPercentage(originalSize, compressedSize);

        DrawerImageNameText = imageName;
        DrawerShieldOriginalText = originalSize.ToString();
        DrawerShieldCompressedText = compressedSize.ToString();
        DrawerShieldExtensionText = extension;
        DrawerShieldQualityText = quality.ToString();

        // Zero means no reduction after rounding and is shown as a message instead of 0%; a larger
        // output shows as a negative value such as -5%.
        if (totalReducedImageSize == decimal.Zero)
        {
            DrawerShieldTotalReduceImageSizeInPercentage = ImageCompressorLoc.drawer_imageCannotCompressedFurtherMessage;
        }
        else
        {
            // Invariant culture keeps the number format the same whatever the user's locale.
            DrawerShieldTotalReduceImageSizeInPercentage = totalReducedImageSize.ToString(CultureInfo.InvariantCulture) + "%";
        }
    }

    private static decimal BytesToKilobytes(decimal bytes)
    {
        // Math.Round on decimal rounds halves to even: 1536 bytes is 1.5 KB and becomes 2, while
        // 2560 bytes is 2.5 KB and also becomes 2.
        return Math.Round(bytes / 1024);
    }

    /// <summary>
    /// Example: 200 KB down to 150 KB gives (200 - 150) / 200 * 100 = 25. If the original rounds to
    /// 0 KB, the result is 0. A larger output gives a negative value.
    /// </summary>
    private static decimal GetImageSizeDifferenceInPercentage(decimal originalImageSize, decimal compressedImageSize)
    {
        // Avoids dividing by zero for images of 512 bytes or less, which round to 0 KB.
        if (originalImageSize == decimal.Zero)
        {
            return decimal.Zero;
        }

        // Calculate difference in percentage and round to closest number
        return Math.Round((originalImageSize - compressedImageSize) / originalImageSize * 100);
    }

    [RelayCommand]
    private void NaviLeft_Click()
    {
        // The cover flow is stepped first; the index below changes only when it is not already at
        // the start, so it never goes below 0.
        DrawerContentView.ImageCoverFlow?.Prev();

        if (_compressionService.ListIndex == 0)
        {
            return;
        }

        _compressionService.ListIndex--;

        SetDrawerInformation();
    }

    [RelayCommand]
    private void NaviRight_Click()
    {
        DrawerContentView.ImageCoverFlow?.Next();

        // Stops at the last entry so ListIndex never passes Count - 1.
        if (_compressionService.ListIndex >= _compressionService.CompressedImages.Count - 1)
        {
            return;
        }

        _compressionService.ListIndex++;

        SetDrawerInformation();
    }

    /// <summary>
    /// Wheel up (positive Delta) goes back one image, and wheel down or zero goes forward, within
    /// the same bounds as the arrow commands. This handler only moves the index and refreshes the
    /// text.
    /// </summary>
    public void ImageCoverFlow_MouseWheel(object sender, MouseWheelEventArgs e)
    {
        if (e.Delta > 0)
        {
            if (_compressionService.ListIndex == 0)
            {
                return;
            }

            _compressionService.ListIndex--;
        }
        else
        {
            if (_compressionService.ListIndex >= _compressionService.CompressedImages.Count - 1)
            {
                return;
            }

            _compressionService.ListIndex++;
        }

        SetDrawerInformation();
    }

    [RelayCommand]
    private void CopyPath_Click()
    {
        var inputPath = _compressionService.CompressedImages[_compressionService.ListIndex].ImagePath;
        var extension = _compressionService.CompressedImages[_compressionService.ListIndex].Extension;

        if (!InputFileStillExist(inputPath))
        {
            return;
        }

        // The comparison is exact and case-sensitive; a .webp entry gets an info notice instead of
        // a clipboard copy.
        if (extension == ".webp")
        {
            Growl.Info(ImageCompressorLoc.main_webp);
            return;
        }

        try
        {
            // The loaded image is disposed after SetImage, and any load or clipboard error is
            // shown as an error notice.
            using var image = Image.FromFile(inputPath);
            Clipboard.SetImage(image);
            Growl.Success(ImageCompressorLoc.drawer_copy_success);
        }
        catch (Exception exception)
        {
            Growl.Error(exception.Message);
        }
    }

    private static bool InputFileStillExist(string inputPath)
    {
        // Shows the missing-file notice itself, so callers just return on false.
        if (File.Exists(inputPath) == false)
        {
            Growl.Info(ImageCompressorLoc.drawer_error_FileStillExist);
            return false;
        }

        return true;
    }

    [RelayCommand]
    private void FolderDrawer_Click()
    {
        var inputPath = _compressionService.CompressedImages[_compressionService.ListIndex].ImagePath;

        if (!InputFileStillExist(inputPath))
        {
            return;
        }

        // Explorer's /select switch opens the containing folder with the file highlighted, and the
        // quotes keep paths with spaces intact.
        OpenExplorer("/select, \"" + inputPath + "\"");
    }

    [RelayCommand]
    private void OpenImage_Click()
    {
        var inputPath = _compressionService.CompressedImages[_compressionService.ListIndex].ImagePath;

        if (File.Exists(inputPath) == false)
        {
            Growl.Info(ImageCompressorLoc.drawer_error_FileStillExist);
            return;
        }

        // Passing the bare file path lets Explorer open the image with its default program.
        OpenExplorer(inputPath);
    }

    private static void OpenExplorer(string arguments)
    {
        try
        {
            Process.Start("explorer.exe", arguments);
        }
        catch (Exception error)
        {
            Growl.Error(error.Message);
        }
    }

    [RelayCommand]
    private void MoveImage_Click()
    {
        var inputPath = _compressionService.CompressedImages[_compressionService.ListIndex].ImagePath;
        var imageName = _compressionService.CompressedImages[_compressionService.ListIndex].ImageName;

        if (InputFileStillExist(inputPath) == false)
        {
            return;
        }

        FolderBrowserDialog folderDialog = new()
        {
            UseDescriptionForTitle = true,
            Description = ImageCompressorLoc.move_image_Click
        };

        if (folderDialog.ShowDialog() != DialogResult.OK)
        {
            return;
        }

        // Keeps the file name and changes only the folder.
        var outputPath = Path.Combine(folderDialog.SelectedPath, imageName);

        // An existing file with that name is never overwritten.
        if (File.Exists(outputPath))
        {
            Growl.Info(ImageCompressorLoc.error_alreadyExistInFolder);
            return;
        }

        if (!TryMoveImage(inputPath, outputPath))
        {
            return;
        }

        // The stored path is updated only after a successful move, so later drawer actions find
        // the file in its new place.
        _compressionService.CompressedImages[_compressionService.ListIndex].ImagePath = outputPath;

        new ToastContentBuilder()
            .AddText(ImageCompressorLoc.drawer_move_success)
            .AddAttributionText(GetSuccessToastMessageDescription() + "\n" + outputPath + ".")
            .Show();
    }

    private static bool TryMoveImage(string inputPath, string outputPath)
    {
        try
        {
            File.Move(inputPath, outputPath);
            return true;
        }
        catch (Exception error)
        {
            Growl.Error(error.Message);
            return false;
        }
    }

    private string GetSuccessToastMessageDescription()
    {
        // The toast wording depends on whether one image or several were dropped.
        if (_compressionService.ImageDropCount == 1)
        {
            return ImageCompressorLoc.main_yourImageFolder;
        }

        return ImageCompressorLoc.main_yourImageFolderMulti;
    }
}
