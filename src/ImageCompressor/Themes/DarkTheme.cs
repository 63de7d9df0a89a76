/*
 * Dark palette for ThemeManager: color strings that BrushConverter parses, and a pack URI for the
 * logo image.
 */
namespace ImageCompressor.Themes
{
    public class DarkTheme : ITheme
    {
        public string TextColor => "#F0F0F0";
        public string HighlightColor => "#5A9BF5";
        public string BackgroundColor => "#1E1E1E";
        public string SecondaryBackgroundColor => "#2D2D2D";
        public string PelmerelLogo => "pack://application:,,,/Resources/PelmerelLogo.png";
    }
}
