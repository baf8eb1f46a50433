/*
 * Exposes a record's ErrorMessage as a read-only, multi-line string property.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Main.Core.ChangeLogs.Property
{
    public class ErrorMessageProperty : BaseTypeStringObjProperty<ChangeLogRecordData>
    {
        public static readonly string METADATA_ID = "errormessage";

        #region Constructor

        public ErrorMessageProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.ChangeLogPropertyName_ErrorMessage,
                ValueType = DataType.String,
                ReadOnly = true,
                MultiLine = true,
            };

            // ErrorCodeProperty uses the same 1 to 100 bounds, while DetailDataProperty allows up
            // to 256.
            Min = 1;
            Max = 100;
        }

        #endregion Constructor

        #region Internal Value

        protected override string InternalValue
        {
            get { return Obj.ErrorMessage; }
            // Reads and writes go straight to Obj.ErrorMessage, so Obj has to be set before either
            // accessor is used.
            set { Obj.ErrorMessage = value; }
        }

        #endregion Internal Value
    }
}
