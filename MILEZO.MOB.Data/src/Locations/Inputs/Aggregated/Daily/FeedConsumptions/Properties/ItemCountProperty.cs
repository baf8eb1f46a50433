/*
 * Exposes a feed-consumption aggregate's ItemCount as a numeric object property with id
 * "itemcount".
 */
using MILEZO.MOB.Data.Property;
using System;
namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions.Properties
{
    public class ItemCountProperty : BaseTypeNumericObjProperty<LocationFeedConsumptionDailyAggr>
    {
        public static readonly string METADATA_ID = "itemcount";

        /// <summary>
        /// Null stays null. Other values go through Convert.ToInt32, which rounds half to even (2.5
        /// gives 2, 3.5 gives 4) and throws OverflowException outside the int range.
        /// </summary>
        protected override decimal? InternalValue { get => Obj.ItemCount; set => Obj.ItemCount = value.HasValue == false ? (int?)null : Convert.ToInt32(value); }

        public ItemCountProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                ValueType = DataType.Numeric
            };
        }
    }
}
