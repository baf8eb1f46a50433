/*
 * Holds the fixed set of supported languages and maps two-letter language codes to five-character
 * culture names. List carries one LanguageInfo per supported culture, and MappingList is the
 * lookup that GetMappingCulture reads. Unknown codes fall back to DEFAULT_LANGUAGE, so the method
 * returns a culture name instead of failing. Both collections are public static fields, so any
 * change made at runtime is seen by every caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.Shared.Core.Data.Language
{
    // ISO 639-1 (2-char code) <=> Culture (5-char)
    public class Languages
    {
        // English => en
        public static String DEFAULT_LANGUAGE = "en";
        /// <summary>
        /// Equals the MappingList value for DEFAULT_LANGUAGE, so keep both in step if the default
        /// changes.
        /// </summary>
        public static String DEFAULT_CULTURE_ID = "en-US";

        /// <summary>
        /// List of all supported language
        /// </summary> 
        public static List<ILanguageInfo> List = new List<ILanguageInfo> {
                new LanguageInfo {
                    // Ids here are culture names that match MappingList values. cs-CZ has no
                    // two-letter key there, so GetMappingCulture("cs") yields en-US.
                    Id = "cs-CZ",
                    NativeName = "Čeština (Česká Republika)",
                    ShortName = "Čeština",
                    DisplayName = "Czech (Czech Republic)",
                },

                new LanguageInfo {
                    Id = "de-DE",
                    NativeName = "Deutsch (Deutschland)",
                    ShortName = "Deutsch",
                    DisplayName = "German (Germany)",
                },

				new LanguageInfo {
                    Id = "en-US",
                    NativeName = "English (United States)",
                    ShortName = "English (US)",
                    DisplayName = "English (United States)",
                },

                new LanguageInfo {
                    Id = "es-ES",
                    NativeName = "Español (España)",
                    ShortName = "Español",
                    DisplayName = "Spanish (Spain)",
                },

                new LanguageInfo {
                    Id = "fr-FR",
                    NativeName = "Français (France)",
                    ShortName = "Français",
                    DisplayName = "French (France)",
                },

                new LanguageInfo {
                    Id = "ja-JP",
                    NativeName = "日本語 (日本)",
                    ShortName = "日本語",
                    DisplayName = "Japanese (Japan)",
                },

                new LanguageInfo {
                    Id = "pt-BR",
                    NativeName = "Português (Brasil)",
                    ShortName = "Português",
                    DisplayName = "Portuguese (Brazil)",
                },

                new LanguageInfo {
                    Id = "ru-RU",
                    NativeName = "Русский (Россия)",
                    ShortName = "Pусский",
                    DisplayName = "Russian (Russia)",
                },

                new LanguageInfo {
                    Id = "zh-CN",
                    NativeName = "中文(中国)",
                    ShortName = "中文",
                    DisplayName = "Chinese (Simplified, PRC)",
                },
        };

        /// <summary>
        /// get culture from 2-char ISO languageCode
        /// </summary>
        /// <param name="twoCharLangCode"></param>
        /// <returns></returns>
        public static String GetMappingCulture(String twoCharLangCode)
        {
            // The dictionary uses its default case-sensitive comparer, so "EN" counts as unknown
            // and falls back. A null code throws ArgumentNullException here.
            if (!MappingList.ContainsKey(twoCharLangCode))
            {
                // DEFAULT_LANGUAGE must itself be a MappingList key, or the indexer below throws
                // KeyNotFoundException.
                twoCharLangCode = DEFAULT_LANGUAGE;
            }
            // Example: "fr" gives "fr-FR", while "it" is replaced by "en" and gives "en-US".
            return MappingList[twoCharLangCode];
        }

        /// <summary>
        /// "languageCode" => "culture"
        /// </summary>
        public static Dictionary<string, string> MappingList = new Dictionary<string, string>
        {
            {"en", "en-US"}, //English
            {"de", "de-DE"}, //German
            {"es", "es-ES"}, //Spanish
            {"fr", "fr-FR"}, //French
            {"zh", "zh-CN"}, //Chinese
            {"ru", "ru-RU"}, //Russian
            {"pt", "pt-BR"}, //Portuguese
            {"ja", "ja-JP"}, //Japanese
        };
    }
}
