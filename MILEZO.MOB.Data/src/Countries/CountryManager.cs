/*
 * Serves a translated country list from a static cache shared by all instances. Each read compares
 * the current locale with the locale the cache was built for and reloads when they differ, so a
 * language switch refreshes the names on the next call. The data comes from the shared country
 * list and is copied into local Country objects.
 */
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Countries.Property;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Data.Country;

namespace MILEZO.MOB.Data.Countries
{
    public class CountryManager : ITypeObjectPropModelManager<Country>
    {
        private static readonly object OBJECT_LOCK = new object();
        /// <summary>
        /// Holds the locale that the cached list was built for; it stays empty until the first
        /// load.
        /// </summary>
        private static string sCulture = string.Empty;
        private static List<Country> sCountryList;

        public CountryManager()
        {
            if (LocaleHelper.CurrentLocale != sCulture)
            {
                LoadCountryData();
            }
        }

        public List<Country> GetAllData()
        {
            if (LocaleHelper.CurrentLocale != sCulture)
            {
                LoadCountryData();
            }

            // Sorts into a new list, which leaves the cached order untouched.
            return sCountryList.OrderBy(c => c.Display).ToList();
        }

        public Country GetData(string id)
        {
            if (LocaleHelper.CurrentLocale != sCulture)
            {
                LoadCountryData();
            }

            // Returns null when no country has this id.
            return sCountryList.FirstOrDefault(c => c.Id == id);
        }

        public List<IObjProperty> GetPropertyList()
        {
            var propList = new List<IObjProperty>
            {
                new IdProperty(),
                new DisplayProperty(),
                new CurrencySymbolProperty()
            };
            return propList;
        }

        private void LoadCountryData()
        {
            lock (OBJECT_LOCK)
            {
                // The list is cleared and refilled in place under the lock, and that list is
                // shared by all instances.
                sCulture = LocaleHelper.CurrentLocale;
                if (sCountryList == null)
                    sCountryList = new List<Country>();
                else
                    sCountryList.Clear();

                foreach (var country in MILEZO.Shared.Core.Data.Country.Countries.GetTranslatedList())
                {
                    sCountryList.Add(new Country()
                    {
                        Id = country.Id,
                        Display = country.Display,
                        CurrencySymbol = country.CurrencySymbol
                    });
                }
            }
        }
    }
}
