/*
 * Holds the silo overview: a list of per-silo entries, each pairing a Silo with the display
 * properties built for it. Only the Silo is a data member, so properties must be rebuilt after
 * deserializing. Entries look properties up by metadata id, taking the first match.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Silos;
using System.Linq;
using System.Runtime.Serialization;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.Overview
{
    public class SiloOverviewObjectData
    {
        [DataMember]
        public List<SiloObjectData> SiloObjectDatas { get; set; }

        public SiloOverviewObjectData()
        {
            SiloObjectDatas = new List<SiloObjectData>();
        }
    }

    public class SiloObjectData
    {
        [DataMember]
        public Silo SiloObj { get; set; }
        [IgnoreDataMember]
        public List<BaseObjProperty<Silo>> SiloObjectProperties { get; set; }
        public SiloObjectData()
        {
            SiloObj = new Silo();
            SiloObjectProperties = new List<BaseObjProperty<Silo>>();
        }

        /// <summary>
        /// Returns an empty string when no property has that metadata id.
        /// </summary>
        public string GetPropertyDisplay(string metaDataId)
        {
            var prop = SiloObjectProperties.FirstOrDefault(p => p.Metadata.Id == metaDataId);

            if (prop != null)
            {

                return prop.GetDisplay();
            }

            return string.Empty;

        }

        /// <summary>
        /// Returns null when no property matches or when the first match is not of type T.
        /// </summary>
        public T GetProperty<T>(string metaDataId) where T : class
        {
            var prop = SiloObjectProperties.FirstOrDefault(p => p.Metadata.Id == metaDataId);

            return prop as T;
        }
    }

}
