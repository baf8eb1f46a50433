/*
 * Exposes a batch record's BatchDay as a required, hidden numeric property with no decimals.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Landscape.Property
{
    public class BatchDayProperty : BaseTypeNumericObjProperty<HousesDailyBatchByTime>
    {
        public static readonly string METADATA_ID = "batchday";

        protected override decimal? InternalValue
        {
            get { return Obj.BatchDay; }
            // Casting decimal? to int? truncates toward zero, so 12.7 is stored as 12 and null
            // stays null; a value outside the int range throws OverflowException.
            set { Obj.BatchDay = (int?)value; }
        }

        public BatchDayProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.HousesPropertyName_BatchDay,
                Required = true,
                ValueType = DataType.Numeric,
                Precision = 0,
                Visible = false,
            };
        }
    }
}
