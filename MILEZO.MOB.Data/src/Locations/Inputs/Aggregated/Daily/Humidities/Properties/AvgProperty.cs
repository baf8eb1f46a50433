/*
 * Exposes the humidity aggregate's Avg as a numeric property shown as a percentage with one
 * decimal place.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Units;
using System;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities.Properties
{
    public class AvgProperty : BaseTypeNumericObjProperty<LocationHumidityDailyAggr>
    {
        public const string METADATA_ID = "avg";

        /// <summary>
        /// Passes the nullable decimal straight through, so a missing average stays null and does
        /// not become zero.
        /// </summary>
        protected override decimal? InternalValue
        {
            get => Obj.Avg;
            set => Obj.Avg = value;
        }

        public AvgProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = AvgProperty.METADATA_ID,
                Name = AvgProperty.METADATA_ID,
                ValueType = DataType.Numeric,
                Unit = new Percent(),
                Precision = 1,
            };
        }
    }
}
