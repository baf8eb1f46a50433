/*
 * Serves timezone entries from one static list shared by all instances. The list is rebuilt from
 * the shared core translated list when a call finds that the current locale differs from the last
 * one loaded. The constructor, GetAllData and GetData check the locale first; GetByUtcOffset reads
 * whatever list was last loaded. GetData maps an id through the map zone table to a Windows
 * timezone id, then returns the first cached entry with that id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Timezones.Property;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Data.Timezone;

namespace MILEZO.MOB.Data.Timezones
{
    public class TimezoneManager : ITypeObjectPropModelManager<Timezone>
    {
        /// <summary>
        /// Serializes reloads so the list is cleared and refilled by one thread at a time.
        /// </summary>
        private static readonly object OBJECT_LOCK = new object();

        // The cached timezone list
        private static List<Timezone> sTimezoneList;

        // The loaded list culture
        private static string sCulture = String.Empty;

        public TimezoneManager()
        {
            if (LocaleHelper.CurrentLocale != sCulture)
            {
                LoadTimezoneData();
            }
        }

        public List<Timezone> GetAllData()
        {
            if (LocaleHelper.CurrentLocale != sCulture)
            {
                LoadTimezoneData();
            }
            // Hands out the shared list itself, not a copy.
            return sTimezoneList;
        }

        public Timezone GetData(string id)
        {
            if (LocaleHelper.CurrentLocale != sCulture)
            {
                LoadTimezoneData();
            }

            var windowsTzId = GetWindowsTzId(id);

            if (String.IsNullOrEmpty(windowsTzId))
            {
                // An id with no map zone, or one that maps to an empty Windows id, yields null; a
                // Windows id with no cached entry also yields null.
                return null;
            }

            return sTimezoneList.FirstOrDefault(c => c.WindowsTzId == windowsTzId);
        }

        public Timezone GetByUtcOffset(int offset)
        {
            // Returns the first entry with exactly this offset, or null when none matches.
            return sTimezoneList.FirstOrDefault(i => i.UtcOffset == offset);
        }

        public List<IObjProperty> GetPropertyList()
        {
            return new List<IObjProperty>() {
                new IdProperty(), 
                new WindowTzIdProperty(), 
                new DisplayProperty(), 
                new UtcOffsetProperty(), 
                new UtcOffsetStringProperty(), 
                new LongDisplayProperty() 
            };
        }

        private string GetWindowsTzId(string id)
        {
            var mapzone = MILEZO.Shared.Core.Data.Timezone.Timezones.GetMapzones().FirstOrDefault(m =>  m.Id == id);
            return mapzone != null ? mapzone.WindowsTzId : String.Empty;
        }

        private void LoadTimezoneData()
        {
            lock (OBJECT_LOCK)
            {
                // Clearing in place keeps the same list instance, so lists handed out by
                // GetAllData see the reloaded entries.
                sCulture = LocaleHelper.CurrentLocale;
                if (sTimezoneList == null)
                {
                    sTimezoneList = new List<Timezone>();
                }
                else
                {
                    sTimezoneList.Clear();
                }

                var tzList = MILEZO.Shared.Core.Data.Timezone.Timezones.GetTranslatedList();
                foreach (var tzInfo in tzList)
                {
                    sTimezoneList.Add(new Timezone()
                    {
                        Id = tzInfo.Id, 
                        WindowsTzId = tzInfo.WindowsTzId,
                        Display = tzInfo.Display,
                        UtcOffset = tzInfo.UtcOffset,
                        UtcOffsetString = tzInfo.UtcOffsetString
                    });
                }
            }
        }
    }
}
