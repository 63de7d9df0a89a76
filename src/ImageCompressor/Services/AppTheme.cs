/*
 * Lists the two colour themes the application can use.
 */
namespace ImageCompressor.Services
{
    public enum AppTheme
    {
        Light,
        Dark
    }
}
