/*
 * Exposes the integer ItemCount through the numeric property base, which works in nullable
 * decimals.
 */
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities.Properties
{
    public class ItemCountProperty : BaseTypeNumericObjProperty<LocationHumidityDailyAggr>
    {
        public const string METADATA_ID = "itemcount";

        protected override decimal? InternalValue
        {
            get => Obj.ItemCount.HasValue ? Convert.ToDecimal(Obj.ItemCount) : null as decimal?;
            // Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5 stores 2 and
            // 3.5 stores 4. Values outside the int range throw OverflowException, and null stays
            // null.
            set => Obj.ItemCount = value.HasValue ? Convert.ToInt32(value) : null as int?;
        }

        public ItemCountProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = ItemCountProperty.METADATA_ID,
                Name = ItemCountProperty.METADATA_ID,
                ValueType = DataType.Numeric
            };
        }
    }
}
