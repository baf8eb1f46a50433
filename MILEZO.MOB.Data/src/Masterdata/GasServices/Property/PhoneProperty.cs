/*
 * Exposes a gas service's phone number as an editable string property, limited by the shared gas
 * service object info.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.GasService;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Masterdata.GasServices.Property
{
    public class PhoneProperty : BaseTypeStringObjProperty<GasService>
    {
        public static readonly string METADATA_ID = "phone";

        protected override string InternalValue
        {
            get { return Obj.Phone; }
            set { Obj.Phone = value; }
        }

        /// <summary>
        /// The object info is created here so that the required flag and maximum length match the
        /// shared gas service definition.
        /// </summary>
        public PhoneProperty()
        {
          var objInfo = new GasServiceObjectInfo();

          Metadata = new ObjMetadata
          {
            Id = METADATA_ID,
            Name = METADATA_ID,
            DisplayName = MasterDataPropertyStrings.GasServicePropertyName_Phone,

            ValueType = DataType.String,
            Required = objInfo.Phone.Required
          };
          // Min of 0 with Max from the shared MaxLength. Unlike email, this field has no format
          // check.
          Min = 0;
          Max = objInfo.Phone.MaxLength;
        }
    }
}
