/*
 * Light palette with the same members as DarkTheme; both themes point at the same logo resource.
 */
namespace ImageCompressor.Themes
{
    public class LightTheme : ITheme
    {
        public string TextColor => "#1E1E1E";
        public string HighlightColor => "#3A7BD5";
        public string BackgroundColor => "#FFFFFF";
        public string SecondaryBackgroundColor => "#F0F0F0";
        public string PelmerelLogo => "pack://application:,,,/Resources/PelmerelLogo.png";
    }
}
