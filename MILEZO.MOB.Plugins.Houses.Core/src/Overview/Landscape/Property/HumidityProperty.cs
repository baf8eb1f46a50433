/*
 * Exposes the humidity of a HousesDailyBatchByTime as a numeric property shown in percent with
 * precision 1. Unlike the weight, temperature and water properties, it takes no settings and has
 * no Initialize override, so its unit is fixed at construction.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Landscape.Property
{

    public class HumidityProperty : BaseTypeNumericObjProperty<HousesDailyBatchByTime>
    {
        public static readonly string METADATA_ID = "humidity";

        protected override decimal? InternalValue
        {
            get { return Obj.Humidity; }
            set { Obj.Humidity = value; }
        }

        public HumidityProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.HousesPropertyName_Humidity,
                ValueType = DataType.Numeric,
                Precision = 1,
                Unit = new Percent()
            };
        }
    }
}
