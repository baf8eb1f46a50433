/*
 * Builds the fixed table of alarm category codes with their display names taken from Resource.
 * GetList builds it once, keeps it in a static field, and hands the same instance back on later
 * calls. GetTranslatedList builds a new list on every call, so its names are read from Resource at
 * that moment.
 */
#region Imports

using System.Collections.Generic;
using MILEZO.Shared.Core.Resources;

#endregion

namespace MILEZO.Shared.Plugins.AlarmMgmt.Web.Alarm
{
    public class AlarmCategories
    {
        /// <summary>
        /// Null until the first GetList call. After that it holds the single list that every
        /// GetList caller shares.
        /// </summary>
        private static List<IAlarmCategoryInfo> sList = null;

        /// <summary>
        /// The first call fills the cache through LoadData, and later calls return that same list
        /// instance. Any change a caller makes to the list or its items is therefore seen by all
        /// later callers, and the names stay as Resource gave them on that first call.
        /// </summary>
        public static List<IAlarmCategoryInfo> GetList()
        {
            if (sList == null)
            {
                sList = LoadData();
            }

            return sList;
        }

        /// <summary>
        /// Skips the cache, so each caller gets its own new list and objects, with Name read from
        /// Resource now.
        /// </summary>
        public static List<IAlarmCategoryInfo> GetTranslatedList()
        {
            return LoadData();
        }

        private static List<IAlarmCategoryInfo> LoadData()
        {
            // The codes are not contiguous (for example 60 is followed by 102), so find a category
            // by Code, not by index. Entries come back in the order written here.
            var lList = new List<IAlarmCategoryInfo>()
            {
                new AlarmCategoryInfo { Code = 10, Name = Resource.AlarmCategory_Climate },
                new AlarmCategoryInfo { Code = 30, Name = Resource.AlarmCategory_Production },
                new AlarmCategoryInfo { Code = 35, Name = Resource.AlarmCategory_Managementprogram },
                new AlarmCategoryInfo { Code = 40, Name = Resource.AlarmCategory_AirClean },
                new AlarmCategoryInfo { Code = 50, Name = Resource.AlarmCategory_KIK },
                new AlarmCategoryInfo { Code = 52, Name = Resource.AlarmCategory_AlarmUnit },
                new AlarmCategoryInfo { Code = 53, Name = Resource.AlarmCategory_TUPPEN },
                new AlarmCategoryInfo { Code = 60, Name = Resource.AlarmCategory_Other },
                new AlarmCategoryInfo { Code = 102, Name = Resource.AlarmCategory_Callmatic },
                new AlarmCategoryInfo { Code = 103, Name = Resource.AlarmCategory_IO },
                new AlarmCategoryInfo { Code = 104, Name = Resource.AlarmCategory_ReportPig },
                new AlarmCategoryInfo { Code = 105, Name = Resource.AlarmCategory_Test },
                new AlarmCategoryInfo { Code = 106, Name = Resource.AlarmCategory_TriSORT },
                new AlarmCategoryInfo { Code = 107, Name = Resource.AlarmCategory_DryFeeding },
                new AlarmCategoryInfo { Code = 108, Name = Resource.AlarmCategory_LiquidFeeding },
                new AlarmCategoryInfo { Code = 109, Name = Resource.AlarmCategory_Gateway },
                new AlarmCategoryInfo { Code = 111, Name = Resource.AlarmCategory_SiloCheck },
                new AlarmCategoryInfo { Code = 115, Name = Resource.AlarmCategory_Control },
                new AlarmCategoryInfo { Code = 116, Name = Resource.AlarmCategory_General },
                new AlarmCategoryInfo { Code = 117, Name = Resource.AlarmCategory_FPM },
                new AlarmCategoryInfo { Code = 118, Name = Resource.AlarmCategory_HydroMixCallmatic },
                new AlarmCategoryInfo { Code = 119, Name = Resource.AlarmCategory_EasySlider },
                new AlarmCategoryInfo { Code = 120, Name = Resource.AlarmCategory_WaterCheck },
                new AlarmCategoryInfo { Code = 121, Name = Resource.AlarmCategory_LiquidFeedingControlInfo },
                new AlarmCategoryInfo { Code = 122, Name = Resource.AlarmCategory_DryFeedingControlInfo },
                new AlarmCategoryInfo { Code = 123, Name = Resource.AlarmCategory_WebAccess },
                new AlarmCategoryInfo { Code = 124, Name = Resource.AlarmCategory_StepByStep },
                new AlarmCategoryInfo { Code = 125, Name = Resource.AlarmCategory_System }
            };

            return lList;
        }
    }
}
