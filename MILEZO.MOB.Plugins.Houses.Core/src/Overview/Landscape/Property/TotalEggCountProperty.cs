/*
 * Exposes the total egg count of a HousesDailyBatchByTime as a numeric property with precision 0
 * and no unit. It takes no settings, so its metadata is complete once the constructor returns.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Landscape.Property
{

    public class TotalEggCountProperty : BaseTypeNumericObjProperty<HousesDailyBatchByTime>
    {
        public static readonly string METADATA_ID = "totaleggcount";

        /// <summary>
        /// Reads and writes Obj.TotalEggCount directly, with no rounding to the declared precision.
        /// </summary>
        protected override decimal? InternalValue
        {
            get { return Obj.TotalEggCount; }
            set { Obj.TotalEggCount = value; }
        }

        public TotalEggCountProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.HousesPropertyName_TotalEggCount,
                ValueType = DataType.Numeric,
                Precision = 0
            };
        }
    }
}
