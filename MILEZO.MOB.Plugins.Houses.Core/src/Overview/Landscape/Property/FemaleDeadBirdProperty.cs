/*
 * Exposes a batch record's FemaleDeadBirds value as a numeric property shown as a whole number.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Landscape.Property
{
    public class FemaleDeadBirdProperty : BaseTypeNumericObjProperty<HousesDailyBatchByTime>
    {
        public static readonly string METADATA_ID = "femaledeadbirds";

        protected override decimal? InternalValue
        {
            get
            {
                return Obj.FemaleDeadBirds;
            }
            set
            {
                Obj.FemaleDeadBirds = value;
            }
        }

        public FemaleDeadBirdProperty()
        {
            // DisplayName reuses HousesPropertyName_DeadBirds, so this property carries the same
            // label text as DeadBirdProperty. Precision 0 keeps counts whole.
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
