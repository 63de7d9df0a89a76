namespace ImageCompressor.Services;

/// <summary>
/// One compressed image; the sizes are in bytes.
/// </summary>
public record CompressedImage(string ImageName, string ImagePath, long OriginalSize, long CompressedSize, string Extension, int Quality)
{
    /// <summary>
    /// Settable, so a moved file's new path can be kept.
    /// </summary>
    public string ImagePath { get; set; } = ImagePath;
}
