/*
 * Exposes BatchReminder.Description as a string property that stores its value unchanged. Its
 * required flag and maximum length come from BatchReminderObjectInfo.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.BroilerMgmt.BatchReminder;

namespace MILEZO.MOB.Data.BatchReminders.Property
{
    public class DescriptionProperty : BaseTypeStringObjProperty<BatchReminder>
    {
        public static readonly string METADATA_ID = "description";

        protected override string InternalValue
        {
            get { return Obj.Description; }
            set { Obj.Description = value; }
        }

        public DescriptionProperty()
        {
            var objInfo = new BatchReminderObjectInfo();

            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = ProductionsPropertyStrings.BatchReminderPropertyName_Description,
                ValueType = DataType.String,
                Required = objInfo.Description.Required,
            };

            // A Min of zero places no lower length bound here; the upper bound is the shared
            // MaxLength.
            this.Min = 0;
            this.Max = objInfo.Description.MaxLength;
        }
    }
}
