/*
 * Exposes the location name of a HousesDailyBatchByTime as a string property whose metadata is
 * marked read-only.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Landscape.Property
{

    public class LocationNameProperty : BaseTypeStringObjProperty<HousesDailyBatchByTime>
    {
        public static readonly string METADATA_ID = "locationname";

        /// <summary>
        /// The setter still writes Obj.LocationName, because ReadOnly is only a metadata flag and
        /// nothing in this class blocks a write.
        /// </summary>
        protected override string InternalValue
        {
            get { return Obj.LocationName; }
            set { Obj.LocationName = value; }
        }

        public LocationNameProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.HousesPropertyName_LocationName,
                ValueType = DataType.String,
                ReadOnly = true
            };
        }
    }
}
