/*
 * Exposes an egg-count aggregate's Sum as a numeric object property. Its metadata id and name are
 * "avg", so lookups by id must use that string.
 */
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.EggCounts.Properties
{
    public class SumProperty : BaseTypeNumericObjProperty<LocationEggCountDailyAggr>
    {
        public const string METADATA_ID = "avg";

        protected override decimal? InternalValue { get => Obj.Sum; set => Obj.Sum = value; }

        public SumProperty()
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
