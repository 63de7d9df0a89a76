using ImageCompressor.Services;

namespace ImageCompressor.Models.Settings;

/// <summary>
/// What the program keeps between starts; a new instance holds the defaults.
/// </summary>
public class AppSettings
{
    public const int AutoFolderSourceDirectoryIndex = 3;
    public const int AutoFolderMoreIndex = 4;

    public string Culture { get; set; } = "en-US";
    public int LanguageComboBoxSelectedIndex { get; set; }
    public bool CompressionReviewNeverShowAgain { get; set; }
    public AppTheme Theme { get; set; } = AppTheme.Light;
    public int Quality { get; set; } = 75;
    public bool AutoFolder { get; set; }
    /// <summary>
    /// Index into the auto folder combo box: Pictures, Desktop, Documents, the source image's
    /// folder, more (AutoFolderMorePath).
    /// </summary>
    public int AutoFolderComboBoxSelectedIndex { get; set; }
    public string AutoFolderMorePath { get; set; } = string.Empty;
    public string CompressedFolderName { get; set; } = "Compressed Images";
}
