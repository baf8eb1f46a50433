/*
 * Exposes a record's ModuleType as a read-only enum property that maps eleven ModuleType members,
 * Unknown among them, to localized labels. The overview controller fills ModuleType from
 * ResourceHelper.GetModuleType, so the values that arrive here come from that mapping of the
 * stored resource type.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Sync.Model;
using System.Collections.Generic;

namespace MILEZO.MOB.Plugins.Main.Core.ChangeLogs.Property
{
    public class ModuleTypeProperty : BaseTypeEnumObjProperty<ChangeLogRecordData, ModuleType>
    {
        /// <summary>
        /// The lower-case id is also used as the Metadata Name.
        /// </summary>
        public static readonly string METADATA_ID = "moduletype";

        #region Constructor

        public ModuleTypeProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.ChangeLogPropertyName_ModuleType,
                ValueType = DataType.Enum,
                ReadOnly = true
            };

            // Every ModuleType value that can reach the view needs an entry here to get a label.
            Enums = new Dictionary<int, string>
            {
                { (int)ModuleType.Unknown, MainPropertyStrings.ChangeLogPropertyType_Unknown },
                { (int)ModuleType.User, MainPropertyStrings.ChangeLogPropertyType_User },
                { (int)ModuleType.Organization, MainPropertyStrings.ChangeLogPropertyType_Organization },
                { (int)ModuleType.Farm, MainPropertyStrings.ChangeLogPropertyType_Farm } ,
                { (int)ModuleType.House, MainPropertyStrings.ChangeLogPropertyType_House } ,
                { (int)ModuleType.Silo, MainPropertyStrings.ChangeLogPropertyType_Silo } ,
                { (int)ModuleType.ChickenBroiler, MainPropertyStrings.ChangeLogPropertyType_ChickenBroiler } ,
                { (int)ModuleType.TurkeyBroiler, MainPropertyStrings.ChangeLogPropertyType_TurkeyBroiler } ,
                { (int)ModuleType.DuckBroiler, MainPropertyStrings.ChangeLogPropertyType_DuckBroiler } ,
                { (int)ModuleType.LayerCommercial, MainPropertyStrings.ChangeLogPropertyType_LayerCommercial } ,
                { (int)ModuleType.Assessment, MainPropertyStrings.ChangeLogPropertyType_Assessment } ,                
            };

            // These single-value bounds are the same as in ActionProperty and StatusProperty.
            Min = 1;
            Max = 1;
        }

        #endregion Constructor

        #region Internal Value

        protected override int? InternalValue
        {
            // The getter returns the same (int)ModuleType key form that the Enums dictionary uses.
            get { return (int)Obj.ModuleType; }
            // Null falls back to Unknown, which has its own label in Enums; a non-null integer
            // outside the eleven members is cast through unchanged and has no entry.
            set { Obj.ModuleType = value.HasValue ? (ModuleType)value : ModuleType.Unknown; }
        }

        #endregion Internal Value
    }
}
