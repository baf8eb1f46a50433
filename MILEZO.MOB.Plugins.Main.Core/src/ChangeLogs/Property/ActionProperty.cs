/*
 * Exposes a change-log record's Action as a read-only enum property whose three labelled values
 * map Create, Update and Delete to localized strings.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Sync.Model;
using System.Collections.Generic;

namespace MILEZO.MOB.Plugins.Main.Core.ChangeLogs.Property
{
    public class ActionProperty : BaseTypeEnumObjProperty<ChangeLogRecordData, ChangesSubType>
    {
        /// <summary>
        /// The lower-case id serves as both the Metadata Id and the Name.
        /// </summary>
        public static readonly string METADATA_ID = "action";

        #region Constructor

        public ActionProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.ChangeLogPropertyName_Action,
                ValueType = DataType.Enum,
                ReadOnly = true
            };

            Enums = new Dictionary<int, string>
            {
                { (int)ChangesSubType.Create, MainPropertyStrings.ChangeLogPropertyType_Create },
                { (int)ChangesSubType.Update, MainPropertyStrings.ChangeLogPropertyType_Update },
                { (int)ChangesSubType.Delete, MainPropertyStrings.ChangeLogPropertyType_Delete }
            };

            // ModuleTypeProperty and StatusProperty use the same bounds of 1 and 1.
            Min = 1;
            Max = 1;
        }

        #endregion Constructor

        #region Internal Value

        protected override int? InternalValue
        {
            get { return (int)Obj.Action; }
            // A null assignment falls back to Create instead of throwing, and any non-null integer
            // is cast without checking that it is one of the three labelled values.
            set { Obj.Action = value.HasValue ? (ChangesSubType)value : ChangesSubType.Create; }
        }

        #endregion Internal Value
    }
}
