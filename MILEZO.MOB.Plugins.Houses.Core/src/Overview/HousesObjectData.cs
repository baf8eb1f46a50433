/*
 * Wraps the house entries an overview shows, of any HousesPortraitDataBase subtype; the
 * constructor starts the list empty so entries can be added at once.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview
{
    #region Houses Data

    public class HousesObjectData
    {
        [DataMember]
        public List<HousesPortraitDataBase> Data { get; set; }

        public HousesObjectData()
        {
            Data = new List<HousesPortraitDataBase>();
        }
    }

    #endregion
}
