using ImageCompressor.Themes;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ImageCompressor.Services;

public static class ThemeManager
{
    /// <summary>
    /// Puts the theme's brushes and logo into the application's resources under the names of
    /// ITheme's members; the views use them as DynamicResource, so a switch shows at once.
    /// </summary>
    public static void ApplyTheme(AppTheme appTheme)
    {
        ITheme theme = appTheme == AppTheme.Dark ? new DarkTheme() : new LightTheme();
        var resources = Application.Current.Resources;

        resources[nameof(ITheme.TextColor)] = new BrushConverter().ConvertFromString(theme.TextColor);
        resources[nameof(ITheme.HighlightColor)] = new BrushConverter().ConvertFromString(theme.HighlightColor);
        resources[nameof(ITheme.BackgroundColor)] = new BrushConverter().ConvertFromString(theme.BackgroundColor);
        resources[nameof(ITheme.SecondaryBackgroundColor)] = new BrushConverter().ConvertFromString(theme.SecondaryBackgroundColor);
        resources[nameof(ITheme.PelmerelLogo)] = new BitmapImage(new Uri(theme.PelmerelLogo));
    }
}
