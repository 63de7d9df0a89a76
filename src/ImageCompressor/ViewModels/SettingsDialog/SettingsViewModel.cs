/*
 * Backs the settings dialog. The fields start from App.Settings, so the controls open on the saved
 * values. Most selection commands copy their field into App.Settings and save the whole object at
 * once; the theme command also applies the theme, and the language command only calls
 * LanguageManager. The link commands open fixed addresses through the shell, and About swaps the
 * page in the dialog's frame.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using ImageCompressor.Localization;
using ImageCompressor.Models.Settings;
using ImageCompressor.Services;
using ImageCompressor.Views;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace ImageCompressor.ViewModels.SettingsDialog;

internal partial class SettingsViewModel : ObservableObject
{
    private const string FeedbackLink = "https://example.com/imagecompressor/feedback";
    private const string ManualLink = "https://example.com/imagecompressor/manual";
    private const string PrivacyPolicyLink = "https://example.com/imagecompressor/privacy";
    private const string TermsOfUseLink = "https://example.com/imagecompressor/terms";

    /// <summary>
    /// Offered quality values, highest first; the AppSettings default of 75 is among them.
    /// </summary>
    public int[] QualityLevels { get; } = [90, 75, 60, 45, 30];

    /// <summary>
    /// Bound to the controls, which show the saved values when the dialog opens.
    /// </summary>
    [ObservableProperty] private int _languageIndex = App.Settings.LanguageComboBoxSelectedIndex;
    /// <summary>
    /// The combo box index is used as the AppTheme value itself, so the items must stay in the
    /// enum's order.
    /// </summary>
    [ObservableProperty] private int _themeIndex = (int)App.Settings.Theme;
    [ObservableProperty] private int _quality = App.Settings.Quality;
    [ObservableProperty] private bool _autoFolder = App.Settings.AutoFolder;
    [ObservableProperty] private int _autoFolderIndex = App.Settings.AutoFolderComboBoxSelectedIndex;
    [ObservableProperty] private string _autoFolderName = App.Settings.CompressedFolderName;
    [ObservableProperty] private string _autoFolderSavedText = string.Empty;

    [RelayCommand]
    private void Language_SelectionChanged()
    {
        // Nothing is saved here, unlike the other selection commands; the index is cast straight
        // to AppLanguage.
        LanguageManager.SetLanguage((AppLanguage)LanguageIndex);
    }

    [RelayCommand]
    private void Theme_SelectionChanged()
    {
        App.Settings.Theme = (AppTheme)ThemeIndex;
        SettingsManager.SaveSettings(App.Settings);
        // The choice is saved before it is applied, so it is on disk even if applying throws.
        ThemeManager.ApplyTheme(App.Settings.Theme);
    }

    [RelayCommand]
    private void CmbQuality_SelectionChanged()
    {
        App.Settings.Quality = Quality;
        SettingsManager.SaveSettings(App.Settings);
    }

    [RelayCommand]
    private static void AutoFolderCheckbox_Toggled(bool isOn)
    {
        App.Settings.AutoFolder = isOn;
        SettingsManager.SaveSettings(App.Settings);
    }

    /// <summary>
    /// "More" asks for a folder; without one, the saved choice comes back.
    /// </summary>
    [RelayCommand]
    private void SaveFolder_SelectionChanged()
    {
        // A selection equal to the saved index, such as the one put back after a cancelled folder
        // dialog, saves nothing.
        if (AutoFolderIndex == App.Settings.AutoFolderComboBoxSelectedIndex)
        {
            return;
        }

        if (AutoFolderIndex == AppSettings.AutoFolderMoreIndex)
        {
            FolderBrowserDialog folderDialog = new()
            {
                UseDescriptionForTitle = true,
                Description = ImageCompressorLoc.folderBrowserDialog_description
            };

            // On cancel, neither AutoFolderMorePath nor the saved index changes.
            if (folderDialog.ShowDialog() != DialogResult.OK)
            {
                AutoFolderIndex = App.Settings.AutoFolderComboBoxSelectedIndex;
                return;
            }

            App.Settings.AutoFolderMorePath = folderDialog.SelectedPath;
        }

        // Reached for any new index; only More also changes AutoFolderMorePath, and the other
        // choices leave the old path in the file.
        App.Settings.AutoFolderComboBoxSelectedIndex = AutoFolderIndex;
        SettingsManager.SaveSettings(App.Settings);
    }

    /// <summary>
    /// An empty name, or one with characters a folder name cannot hold, is refused.
    /// </summary>
    [RelayCommand]
    private void SaveRenamingAutoFolder()
    {
        // For example "Small" is kept, while "a/b" or "   " is refused and the old name stays.
        if (string.IsNullOrWhiteSpace(AutoFolderName) || AutoFolderName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
        {
            AutoFolderSavedText = ImageCompressorLoc.settings_autofolder_savedtext_fail;
            return;
        }

        App.Settings.CompressedFolderName = AutoFolderName;
        SettingsManager.SaveSettings(App.Settings);
        AutoFolderSavedText = ImageCompressorLoc.settings_autofolder_savedtext_success;
    }

    [RelayCommand]
    public static void OpenFeedbackLink()
    {
        OpenLink(FeedbackLink);
    }

    [RelayCommand]
    private static void OpenManual()
    {
        OpenLink(ManualLink);
    }

    [RelayCommand]
    private static void OpenPrivacyPolicy()
    {
        OpenLink(PrivacyPolicyLink);
    }

    [RelayCommand]
    private static void OpenTermsOfUse()
    {
        OpenLink(TermsOfUseLink);
    }

    private static void OpenLink(string link)
    {
        // UseShellExecute hands the address to the system's default handler; with it false,
        // Process.Start would try to run the string as a program.
        Process.Start(new ProcessStartInfo(link) { UseShellExecute = true });
    }

    [RelayCommand]
    private static void About()
    {
        // The about page replaces the settings page in the dialog's own frame, and its Back
        // navigates to a new SettingsView.
        TextDialog.DialogFrame?.Navigate(new AboutImageCompressorView());
    }
}
