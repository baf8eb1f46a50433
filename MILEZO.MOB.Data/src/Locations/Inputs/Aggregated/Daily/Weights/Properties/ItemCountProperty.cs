/*
 * Numeric property exposing a row's ItemCount, converting between the stored int and the decimal
 * that the numeric base works with.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Units;
using System;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights.Properties
{
    public class ItemCountProperty : BaseTypeNumericObjProperty<LocationWeightDailyAggr>
    {
        public static readonly string METADATA_ID = "itemcount";

        protected override decimal? InternalValue
        {
            get => Obj.ItemCount;
            set
            {
                // Convert.ToInt32 rounds to nearest with ties to even, so 2.5 stores 2 and 3.5
                // stores 4. Values beyond the int range throw, and null stays null.
                Obj.ItemCount = value.HasValue ? Convert.ToInt32(value) : (int?)null;
            }
        }
        public ItemCountProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                ValueType = DataType.Numeric,
            };
        }
    }
}
