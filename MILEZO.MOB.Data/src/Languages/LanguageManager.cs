/*
 * Supplies the app's selectable languages. The first instance builds a static list from the
 * entries of the shared Languages.List whose Id appears in SupportedLanguage, and later instances
 * reuse that list. Lookups return the shared list or search it by Id. GetPropertyList exposes the
 * id and the native name as properties.
 */
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Data.Language;

namespace MILEZO.MOB.Data.Languages
{
    public class LanguageManager : ITypeObjectPropModelManager<Language>
    {
        /// <summary>
        /// The lock makes the one-time build hold when two instances are created at once on
        /// different threads.
        /// </summary>
        private static readonly object OBJECT_LOCK = new object();
        /// <summary>
        /// Shared by all instances and never rebuilt, so changes to SupportedLanguage after the
        /// first construction leave it unchanged.
        /// </summary>
        private static List<Language>  sLanguageList;
        
        public LanguageManager()
        {
            lock (OBJECT_LOCK)
            {
                if (sLanguageList == null)
                {
                    sLanguageList = new List<Language>();
                    // The result follows the order of Languages.List, not the order of
                    // SupportedLanguage.
                    foreach (var language in MILEZO.Shared.Core.Data.Language.Languages.List)
                    {
                        if(SupportedLanguage.Contains(language.Id))
                            sLanguageList.Add(new Language
                                              {
                                                  Id          = language.Id,
                                                  NativeName  = language.NativeName,
                                                  ShortName   = language.ShortName,
                                                  DisplayName = language.DisplayName
                                              });
                    }
                }
            }
        }

        /// <summary>
        /// Matched with List.Contains, which compares exactly, so "en-us" would not match "en-US".
        /// </summary>
        public static List<string> SupportedLanguage = new List<string>
                                                       {
                                                           "de-DE",
                                                           "en-US",
                                                           "es-ES",
                                                           "fr-FR",
                                                           "pt-BR",
                                                           "ru-RU",
                                                           "zh-CN",
                                                           "ja-JP"
                                                       };

        /// <summary>
        /// Returns the shared list itself, so a caller that changes it changes it for every
        /// instance.
        /// </summary>
        public List<Language> GetAllData()
        {
            return sLanguageList;
        }

        public Language GetData(string id)
        {
            // Returns null when no language has exactly this Id.
            return sLanguageList.FirstOrDefault(c => c.Id == id);
        }

        public List<IObjProperty> GetPropertyList()
        {
            return new List<IObjProperty>
                   {
                       new Property.IdProperty(),
                       new Property.NativeNameProperty()
                   };
        }
    }
}
