/*
 * Exposes BatchReminder.BatchDay as a whole-number property whose required flag and range come
 * from the shared BatchReminderObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.BroilerMgmt.BatchReminder;

namespace MILEZO.MOB.Data.BatchReminders.Property
{
    public class BatchDayProperty : BaseTypeNumericObjProperty<BatchReminder>
    {
        public static readonly string METADATA_ID = "batchday";

        protected override decimal? InternalValue
        {
            get { return Obj.BatchDay; }
            // Convert.ToInt32 rounds halves to the nearest even integer, so 2.5 gives 2 and 3.5
            // gives 4; a null value becomes 0.
            set { Obj.BatchDay = System.Convert.ToInt32(value); }
        }

        public BatchDayProperty()
        {
            var objInfo = new BatchReminderObjectInfo();

            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = ProductionsPropertyStrings.BatchReminderPropertyName_BatchDay,
                ValueType = DataType.Numeric,
                Precision = 0,
                Required = objInfo.BatchDay.Required,
            };

            this.Min = objInfo.BatchDay.Min;
            this.Max = objInfo.BatchDay.Max;
        }
    }
}
