/*
 * Adapts the integer ItemCount to the numeric property base, which works in nullable decimals.
 */
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions.Properties
{
    public class ItemCountProperty : BaseTypeNumericObjProperty<LocationWaterConsumptionDailyAggr>
    {
        /// <summary>
        /// A static readonly field, so callers read it at run time and do not have it compiled in
        /// as they would a const.
        /// </summary>
        public static readonly string METADATA_ID = "itemcount";

        protected override decimal? InternalValue
        { 
            get => Obj.ItemCount.HasValue ? Convert.ToDecimal(Obj.ItemCount) : null as decimal?;
            // Convert.ToInt32 rounds to the nearest integer with ties to even, so 4.5 gives 4. It
            // throws when the value is outside the int range.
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
