/*
 * Exposes BatchReminder.LocationId, which is stored as a string, as a hidden nullable Guid
 * property that takes its required flag from BatchReminderObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.BroilerMgmt.BatchReminder;
using System;

namespace MILEZO.MOB.Data.BatchReminders.Property
{
    public class LocationIdProperty : BaseTypeGuidObjProperty<BatchReminder>
    {
        public static readonly string METADATA_ID = "locationid";

        protected override Guid? InternalValue
        {
            // Returns null when LocationId is null, empty or not a Guid.
            get { Guid id; return Guid.TryParse(Obj.LocationId, out id) ? id : null; }
            // Setting null stores the text of Guid.Empty, which the getter then parses back as
            // Guid.Empty rather than null.
            set { Obj.LocationId = value == null ? Guid.Empty.ToString() : value.Value.ToString(); }
        }

        public LocationIdProperty()
        {
            var objInfo = new BatchReminderObjectInfo();

            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = ProductionsPropertyStrings.BatchReminderPropertyName_LocationId,
                ValueType = DataType.Guid,
                Visible = false,
                Required = objInfo.LocationId.Required
            };
        }
    }
}
