/*
 * Exposes a record's DetailData text as a read-only, multi-line string property.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Main.Core.ChangeLogs.Property
{
    public class DetailDataProperty : BaseTypeStringObjProperty<ChangeLogRecordData>
    {
        public static readonly string METADATA_ID = "detaildata";

        #region Constructor

        public DetailDataProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.ChangeLogPropertyName_DetailData,
                ValueType = DataType.String,
                ReadOnly = true,
                MultiLine = true,
            };

            // A Min of 1 and a Max of 256 allow more than the 1 to 100 range used for ErrorCode
            // and ErrorMessage.
            Min = 1;
            Max = 256;
        }

        #endregion Constructor

        #region Internal Value

        protected override string InternalValue
        {
            get { return Obj.DetailData; }
            // Both accessors pass the string straight through, so null is stored and returned as
            // is.
            set { Obj.DetailData = value; }
        }

        #endregion Internal Value
    }
}
