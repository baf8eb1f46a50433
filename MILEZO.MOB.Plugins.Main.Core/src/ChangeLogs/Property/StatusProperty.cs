/*
 * Exposes a record's Status as a read-only enum property with localized labels for seven
 * ChangesStatus members, from Unknown through Cancelled. The overview controller sets Status by
 * casting MasterChangeInfo.Status, so a stored number has a label here only if it equals one of
 * these members.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Sync.Model;
using System.Collections.Generic;

namespace MILEZO.MOB.Plugins.Main.Core.ChangeLogs.Property
{
    public class StatusProperty : BaseTypeEnumObjProperty<ChangeLogRecordData, ChangesStatus>
    {
        public static readonly string METADATA_ID = "status";

        #region Constructor

        public StatusProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.ChangeLogPropertyName_Status,
                ValueType = DataType.Enum,
                ReadOnly = true
            };

            Enums = new Dictionary<int, string>
            {
                { (int)ChangesStatus.Unknown, MainPropertyStrings.ChangeLogPropertyType_StatusUnknown },
                { (int)ChangesStatus.Pending, MainPropertyStrings.ChangeLogPropertyType_StatusPending },
                { (int)ChangesStatus.Success, MainPropertyStrings.ChangeLogPropertyType_StatusSuccess },
                { (int)ChangesStatus.Failed, MainPropertyStrings.ChangeLogPropertyType_StatusFailed },
                { (int)ChangesStatus.Executing, MainPropertyStrings.ChangeLogPropertyType_StatusExecuting },
                { (int)ChangesStatus.Editing, MainPropertyStrings.ChangeLogPropertyType_StatusEditing },
                { (int)ChangesStatus.Cancelled, MainPropertyStrings.ChangeLogPropertyType_StatusCancelled }
            };

            // These are the same single-value bounds used by the other enum properties here.
            Min = 1;
            Max = 1;
        }

        #endregion Constructor

        #region Internal Value

        protected override int? InternalValue
        {
            // The getter returns the enum's integer, which is the same key type the Enums
            // dictionary uses.
            get { return (int)Obj.Status; }
            // Null becomes Unknown rather than throwing, so clearing the value leaves a record
            // whose status still has a label in Enums.
            set { Obj.Status = value.HasValue ? (ChangesStatus)value : ChangesStatus.Unknown; }
        }

        #endregion Internal Value
    }
}
