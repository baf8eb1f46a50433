/*
 * Wraps a record's Id as a hidden, read-only string property with no display name.
 */
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Plugins.Main.Core.ChangeLogs.Property
{
    public class IdProperty : BaseTypeStringObjProperty<ChangeLogRecordData>
    {
        public static readonly string METADATA_ID = "id";

        #region Constructor

        public IdProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.String,
                ReadOnly = true,
                Visible = false
            };

            // The Min here is 0, unlike the 1 used for the error and detail strings.
            Min = 0;
            Max = 256;
        }

        #endregion Constructor

        #region Internal Value

        protected override string InternalValue
        {
            get { return Obj.Id; }
            // The overview controller copies MasterChangeInfo.Id into this field, and this
            // accessor reads it back unchanged.
            set { Obj.Id = value; }
        }

        #endregion Internal Value
    }
}
