/*
 * Reads and writes AppSettings as one JSON file at SettingsFilePath. LoadSettings turns any
 * failure into a new AppSettings. SaveSettings creates the folder first and then overwrites the
 * whole file. The path is settable, and SettingsManagerTests points it at a temp folder before
 * saving.
 */
using ImageCompressor.Models.Settings;
using System.IO;
using System.Text.Json;

namespace ImageCompressor.Services;

public static class SettingsManager
{
    public static string SettingsFilePath { get; set; } = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ImageCompressor", "settings.json");

    /// <summary>
    /// A missing or unreadable file gives the defaults.
    /// </summary>
    public static AppSettings LoadSettings()
    {
        try
        {
            // The ?? covers a file holding JSON null; properties missing from the file keep the
            // initial values AppSettings gives them.
            return JsonSerializer.Deserialize<AppSettings>(File.ReadAllText(SettingsFilePath)) ?? new AppSettings();
        }
        catch (Exception)
        {
            return new AppSettings();
        }
    }

    public static void SaveSettings(AppSettings settings)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(SettingsFilePath)!);
        File.WriteAllText(SettingsFilePath, JsonSerializer.Serialize(settings));
    }
}
