/*
 * Exposes a record's ErrorCode as a read-only, single-line string property.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Main.Core.ChangeLogs.Property
{
    public class ErrorCodeProperty : BaseTypeStringObjProperty<ChangeLogRecordData>
    {
        public static readonly string METADATA_ID = "errorcode";

        #region Constructor

        public ErrorCodeProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.ChangeLogPropertyName_ErrorCode,
                ValueType = DataType.String,
                ReadOnly = true
            };

            // These bounds match ErrorMessageProperty, but unlike that property, MultiLine is not
            // set here.
            Min = 1;
            Max = 100;
        }

        #endregion Constructor

        #region Internal Value

        protected override string InternalValue
        {
            get { return Obj.ErrorCode; }
            // The value is copied straight onto the record, with no trimming or null handling in
            // this class.
            set { Obj.ErrorCode = value; }
        }

        #endregion Internal Value
    }
}
