/*
 * Exposes a batch record's combined DeadBirds value as a numeric property shown as a whole number.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Landscape.Property
{
    public class DeadBirdProperty : BaseTypeNumericObjProperty<HousesDailyBatchByTime>
    {
        public static readonly string METADATA_ID = "deadbirds";

        protected override decimal? InternalValue
        {
            get
            {
                return Obj.DeadBirds;
            }
            set
            {
                Obj.DeadBirds = value;
            }
        }

        public DeadBirdProperty()
        {
            // No Unit is set here, unlike the weight and feed properties, so the value is a plain
            // count and Precision 0 drops any decimals.
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.HousesPropertyName_DeadBirds,
                ValueType = DataType.Numeric,
                Precision = 0,
            };
        }
    }
}
