using ImageCompressor.Localization;
using ImageMagick;
using System.IO;

namespace ImageCompressor.Services;

public class CompressionService
{
    public static CompressionService Instanz { get; } = new();

    /// <summary>
    /// Where the next compression writes; set from the folder choice before it starts.
    /// </summary>
    public static string CompressionFolderPath { get; set; } = string.Empty;

    private static readonly string[] SupportedExtensions = [".jpg", ".jpeg", ".png", ".webp"];

    public List<CompressedImage> CompressedImages { get; private set; } = new();
    public int ListIndex { get; set; }
    /// <summary>
    /// The number of images the last compression compressed.
    /// </summary>
    public int ImageDropCount { get; private set; }
    public int NotSupportedCount { get; private set; }
    public int FailedCount { get; private set; }

    public static string GetCompressedImagesFolderPath(string basePath)
    {
        return Path.Combine(basePath, App.Settings.CompressedFolderName);
    }

    public static string GetTmpFolderPathWithFolder()
    {
        return Path.Combine(Path.GetTempPath(), "ImageCompressor");
    }

    /// <summary>
    /// Writes each image in its own format at the given quality into CompressionFolderPath and
    /// replaces CompressedImages with what was written. Stops between images once cancelled.
    /// Throws an IOException when the target drive has less room than the images.
    /// </summary>
    public void CompressImages(IReadOnlyList<string> imagePaths, int quality, CancellationToken cancellationToken)
    {
        Directory.CreateDirectory(CompressionFolderPath);

        var neededSpace = imagePaths.Where(File.Exists).Sum(imagePath => new FileInfo(imagePath).Length);
        if (new DriveInfo(Path.GetFullPath(CompressionFolderPath)).AvailableFreeSpace < neededSpace)
        {
            throw new IOException(ImageCompressorLoc.error_notEnoughDiskSpace);
        }

        var compressedImages = new List<CompressedImage>();
        NotSupportedCount = 0;
        FailedCount = 0;

        foreach (var imagePath in imagePaths)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                break;
            }

            var extension = Path.GetExtension(imagePath).ToLowerInvariant();
            if (!SupportedExtensions.Contains(extension))
            {
                NotSupportedCount++;
                continue;
            }

            try
            {
                var imageName = Path.GetFileName(imagePath);
                var outputPath = Path.Combine(CompressionFolderPath, imageName);

                using (var image = new MagickImage(imagePath))
                {
                    image.Quality = (uint)quality;
                    image.Write(outputPath);
                }

                compressedImages.Add(new CompressedImage(imageName, outputPath, new FileInfo(imagePath).Length,
                    new FileInfo(outputPath).Length, extension, quality));
            }
            catch (Exception)
            {
                FailedCount++;
            }
        }

        CompressedImages = compressedImages;
        ListIndex = 0;
        ImageDropCount = compressedImages.Count;
    }

    /// <summary>
    /// A PNG copy of the compressed image in the temp folder, for the drawer: WPF cannot show
    /// every format, and the compressed file may be moved away.
    /// </summary>
    public static string CreatePreview(CompressedImage compressedImage)
    {
        Directory.CreateDirectory(GetTmpFolderPathWithFolder());
        var previewPath = Path.Combine(GetTmpFolderPathWithFolder(), Guid.NewGuid() + ".png");

        using var image = new MagickImage(compressedImage.ImagePath);
        image.Write(previewPath, MagickFormat.Png);

        return previewPath;
    }
}
