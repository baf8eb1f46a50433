/*
 * Sets the app-wide locale. A requested culture id is checked against the supported languages and
 * may be replaced by the default culture. The result is stored in static properties and pushed to
 * every plugin the host holds.
 */
using System;
using System.Globalization;
using System.Linq;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Data.Languages;

namespace MILEZO.MOB.Data.Helper
{
    /// <summary>
    /// Locale helper
    /// </summary>
    public static class LocaleHelper
    {
        public static string CurrentLocale { get; set; }
        public static string CurrentTwoLetterISOLanguageName { get; set; }

        public static bool UpdateLocale(PluginHost pluginHost, 
                                        string localeString, 
                                        bool defaultIfNotFound = true)
        {
            // With defaultIfNotFound false, an unsupported id returns false and leaves the current
            // locale and plugins unchanged.
            if(!LanguageManager.SupportedLanguage.Contains(localeString))
            {
                if(defaultIfNotFound)
                {
                    localeString = Shared.Core.Data.Language.Languages.DEFAULT_CULTURE_ID; 
                }
                else
                {
                    return false;
                }
            }

            // The culture is built before the statics are set, so an id that CultureInfo rejects
            // throws without changing any state.
            var cultureInfo = new CultureInfo(localeString);
            CurrentLocale = localeString;
            CurrentTwoLetterISOLanguageName = cultureInfo.TwoLetterISOLanguageName;

            foreach (var item in pluginHost.Plugins)
            {
                item.Value.UpdateLocale(cultureInfo);
            }

            return true;
        }
    }
}
