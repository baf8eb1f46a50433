/*
 * Exposes a reminder's string Id as a hidden property typed as a Guid, passing values through with
 * no parsing or checking.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.BroilerMgmt.BatchReminder;
using System;

namespace MILEZO.MOB.Data.BatchReminders.Property
{
    public class IdProperty : BaseTypeStringObjProperty<BatchReminder>
    {
        public static readonly string METADATA_ID = "id";

        protected override string InternalValue
        {
            get { return Obj.Id; }
            set { Obj.Id = value; }
        }

        public IdProperty()
        {
            // Unlike the other reminder properties, this one takes no required flag or range from
            // BatchReminderObjectInfo.
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Id,
                ValueType = DataType.Guid,
                Visible = false,
            };
        }
    }
}
