/*
 * Exposes a record's ResourceName, which the overview controller fills from
 * ResourceHelper.GetName, as a read-only string property.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Main.Core.ChangeLogs.Property
{
    public class ResourceNameProperty : BaseTypeStringObjProperty<ChangeLogRecordData>
    {
        public static readonly string METADATA_ID = "resourcename";

        #region Constructor

        public ResourceNameProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.ChangeLogPropertyName_ResourceName,
                ValueType = DataType.String,
                ReadOnly = true
            };

            // A Min of 0 matches IdProperty, while the error and detail strings start at 1.
            Min = 0;
            Max = 256;
        }

        #endregion Constructor

        #region Internal Value

        protected override string InternalValue
        {
            get { return Obj.ResourceName; }
            // The setter stores the given string unchanged, null included.
            set { Obj.ResourceName = value; }
        }

        #endregion Internal Value
    }
}
