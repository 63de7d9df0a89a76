/*
 * Checks GetAppLanguage on ten saved cultures, each mapping to its own AppLanguage, and on xx-XX,
 * an unrecognised culture that must give English.
 */
using ImageCompressor.Localization;

namespace ImageCompressor.Tests;

public class LanguageManagerTests
{
    [Theory]
    [InlineData("en-US", AppLanguage.English)]
    [InlineData("de-DE", AppLanguage.German)]
    [InlineData("es-ES", AppLanguage.Spanish)]
    [InlineData("fr-FR", AppLanguage.French)]
    [InlineData("it-IT", AppLanguage.Italian)]
    [InlineData("pl-PL", AppLanguage.Polish)]
    [InlineData("pt-PT", AppLanguage.PortuguesePortugal)]
    [InlineData("pt-BR", AppLanguage.PortugueseBrazil)]
    [InlineData("ru-RU", AppLanguage.Russian)]
    [InlineData("ja-JP", AppLanguage.Japanese)]
    [InlineData("xx-XX", AppLanguage.English)]
    internal void GetAppLanguage_MapsEachSavedCultureAndAnUnknownOneToEnglish(string culture, AppLanguage language)
    {
        Assert.Equal(language, LanguageManager.GetAppLanguage(culture));
    }
}
