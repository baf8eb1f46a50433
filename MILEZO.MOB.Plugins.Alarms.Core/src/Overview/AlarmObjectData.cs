/*
 * Holds one alarm and its property list, and looks a property up by metadata id to display it or
 * cast it. Only the alarm is marked as a data member; the property list is marked to be ignored.
 * The constructor starts with an empty alarm and an empty list, so lookups never see a null list
 * unless one is assigned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using MILEZO.MOB.Data.Alarms;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Plugins.Alarms.Core.Overview
{

    public class AlarmObjectData
    {
        [DataMember]
        public AlarmInfo AlarmInfoObj { get; set; }
        [IgnoreDataMember]
        public List<BaseObjProperty<AlarmInfo>> AlarmInfoObjectProperties { get; set; }

        public AlarmObjectData()
        {
            AlarmInfoObj = new AlarmInfo();
            AlarmInfoObjectProperties = new List<BaseObjProperty<AlarmInfo>>();
        }

        /// <summary>
        /// The first property whose metadata id matches wins; no match gives an empty string.
        /// </summary>
        public string GetPropertyDisplay(string metaDataId)
        {
            var property = AlarmInfoObjectProperties.FirstOrDefault(p => p.Metadata.Id == metaDataId);
            if (property != null)
            {
                return property.GetDisplay();
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns null when no property matches or when the match is not a T.
        /// </summary>
        public T GetProperty<T>(string metaDataId) where T : class
        {
            return AlarmInfoObjectProperties.FirstOrDefault(p => p.Metadata.Id == metaDataId) as T;
        }
    }
}
