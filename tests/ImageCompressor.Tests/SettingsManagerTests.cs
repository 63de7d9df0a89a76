/*
 * Round-trips every AppSettings property through a JSON file in a temp folder. It then overwrites
 * that file with broken JSON and expects the defaults back.
 */
using ImageCompressor.Models.Settings;
using ImageCompressor.Services;

namespace ImageCompressor.Tests;

public class SettingsManagerTests
{
    [Fact]
    public void SavedSettingsComeBackAndAnUnreadableFileGivesTheDefaults()
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        // The settings subfolder does not exist yet, so SaveSettings must create it; the static
        // path stays changed for later code in the same process.
        SettingsManager.SettingsFilePath = Path.Combine(folder, "settings", "settings.json");

        // Every value differs from its default, so a property that fails to round-trip would show
        // up as the default.
        SettingsManager.SaveSettings(new AppSettings
        {
            Culture = "de-DE", LanguageComboBoxSelectedIndex = 1, CompressionReviewNeverShowAgain = true, Theme = AppTheme.Dark,
            Quality = 45, AutoFolder = true, AutoFolderComboBoxSelectedIndex = 4, AutoFolderMorePath = "/pictures", CompressedFolderName = "Small"
        });
        var loaded = SettingsManager.LoadSettings();

        Assert.Equal(("de-DE", 1, true, AppTheme.Dark, 45), (loaded.Culture, loaded.LanguageComboBoxSelectedIndex,
            loaded.CompressionReviewNeverShowAgain, loaded.Theme, loaded.Quality));
        Assert.Equal((true, 4, "/pictures", "Small"), (loaded.AutoFolder, loaded.AutoFolderComboBoxSelectedIndex,
            loaded.AutoFolderMorePath, loaded.CompressedFolderName));

        File.WriteAllText(SettingsManager.SettingsFilePath, "{ not json");
        var defaults = SettingsManager.LoadSettings();

        Assert.Equal(("en-US", AppTheme.Light, 75, false), (defaults.Culture, defaults.Theme, defaults.Quality, defaults.AutoFolder));
        Directory.Delete(folder, true);
    }
}
