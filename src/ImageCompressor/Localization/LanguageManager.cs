/*
 * Converts between the AppLanguage choices and culture tags such as "de-DE", and applies a chosen
 * language. SetLanguage stores the tag and the language's integer value in App.Settings, saves
 * them, then switches the current thread's UI culture. GetAppLanguage and GetLanguageCode are
 * inverse mappings for all ten languages, and each falls back to English.
 */
using System.Globalization;
using System.Threading;
using System.Windows;

namespace ImageCompressor.Localization
{
    /// <summary>
    /// SetLanguage stores each member's integer value as the saved combo box index, so reordering
    /// members changes what saved indexes mean.
    /// </summary>
    enum AppLanguage
    {
        English,
        German,
        Spanish,
        French,
        Italian,
        Polish,
        PortuguesePortugal,
        PortugueseBrazil,
        Russian,
        Japanese
    }

    static class LanguageManager
    {
        /// <summary>
        /// For example, German yields culture "de-DE" and index 1. Only CurrentUICulture on the
        /// calling thread changes; CurrentCulture is left as it was.
        /// </summary>
        public static void SetLanguage(AppLanguage language)
        {
            string culture = GetLanguageCode(language);
            App.Settings.Culture = culture;
            App.Settings.LanguageComboBoxSelectedIndex = (int)language;
            ImageCompressor.Services.SettingsManager.SaveSettings(App.Settings);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "de-de", null or any unlisted tag gives
        /// English.
        /// </summary>
        public static AppLanguage GetAppLanguage(string language)
        {
            switch (language)
            {
                case "en-US":
                    return AppLanguage.English;
                case "de-DE":
                    return AppLanguage.German;
                case "es-ES":
                    return AppLanguage.Spanish;
                case "fr-FR":
                    return AppLanguage.French;
                case "it-IT":
                    return AppLanguage.Italian;
                case "pl-PL":
                    return AppLanguage.Polish;
                case "pt-PT":
                    return AppLanguage.PortuguesePortugal;
                case "pt-BR":
                    return AppLanguage.PortugueseBrazil;
                case "ru-RU":
                    return AppLanguage.Russian;
                case "ja-JP":
                    return AppLanguage.Japanese;
                default:
                    return AppLanguage.English;
            }
        }

        /// <summary>
        /// Undefined values cast to AppLanguage reach the default case and get "en-US".
        /// </summary>
        static string GetLanguageCode(AppLanguage language)
        {
            switch (language)
            {
                case AppLanguage.English:
                    return "en-US";
                case AppLanguage.German:
                    return "de-DE";
                case AppLanguage.Spanish:
                    return "es-ES";
                case AppLanguage.French:
                    return "fr-FR";
                case AppLanguage.Italian:
                    return "it-IT";
                case AppLanguage.Polish:
                    return "pl-PL";
                case AppLanguage.PortuguesePortugal:
                    return "pt-PT";
                case AppLanguage.PortugueseBrazil:
                    return "pt-BR";
                case AppLanguage.Russian:
                    return "ru-RU";
                case AppLanguage.Japanese:
                    return "ja-JP";
                default:
                    return "en-US";
            }
        }
    }
}
