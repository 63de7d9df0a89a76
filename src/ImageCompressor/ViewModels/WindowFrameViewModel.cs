using CommunityToolkit.Mvvm.ComponentModel;
using ImageCompressor.Localization;
using ImageCompressor.Services;
using ImageCompressor.Views;

namespace ImageCompressor.ViewModels;

internal partial class WindowFrameViewModel : ObservableObject
{
    /// <summary>
    /// Applies the saved language and theme before MainView is built, so it shows both.
    /// </summary>
    public WindowFrameViewModel()
    {
        LanguageManager.SetLanguage(LanguageManager.GetAppLanguage(App.Settings.Culture));
        ThemeManager.ApplyTheme(App.Settings.Theme);

        WindowFrame.Frame?.Navigate(new MainView());
    }
}
