/*
 * Bridges the integer ItemCount to the numeric property base, which reads and writes nullable
 * decimals.
 */
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures.Properties
{
    public class ItemCountProperty : BaseTypeNumericObjProperty<LocationTemperatureDailyAggr>
    {
        public const string METADATA_ID = "itemcount";

        protected override decimal? InternalValue
        {
            get => Obj.ItemCount.HasValue ? Convert.ToDecimal(Obj.ItemCount) : null as decimal?;
            // Unwraps value.Value before converting. Convert.ToInt32 rounds halves to even, so 7.5
            // becomes 8 and 6.5 becomes 6, and out-of-range values throw.
            set => Obj.ItemCount = value.HasValue ? Convert.ToInt32(value.Value) : null as int?;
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
