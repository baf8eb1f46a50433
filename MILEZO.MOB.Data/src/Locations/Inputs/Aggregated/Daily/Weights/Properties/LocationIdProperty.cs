/*
 * Hidden string property carrying a row's LocationId. Its metadata types it as a Guid with an
 * empty display name, and the value is read and written unchanged.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights.Properties
{
    public class LocationIdProperty : BaseTypeStringObjProperty<LocationWeightDailyAggr>
    {
        public static readonly string METADATA_ID = "locationid";

        protected override string InternalValue
        {
            get => Obj.LocationId;
            set
            {
                Obj.LocationId = value;
            }
        }


        public LocationIdProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Guid,
                Visible = false
            };
        }
    }
}
