/*
 * Defines the colour values and logo value that each theme supplies as strings.
 */
namespace ImageCompressor.Themes
{
    public interface ITheme
    {
        string TextColor { get; }
        string HighlightColor { get; }
        string BackgroundColor { get; }
        string SecondaryBackgroundColor { get; }
        string PelmerelLogo { get; }
    }
}
