/*
 * Exposes a gas service's postal code as an editable string property. Its required flag and length
 * limit come from the shared gas service object info.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.GasService;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Masterdata.GasServices.Property
{
    public class PostalCodeProperty : BaseTypeStringObjProperty<GasService>
    {
        public static readonly string METADATA_ID = "postalcode";

        protected override string InternalValue
        {
            get { return Obj.PostalCode; }
            set { Obj.PostalCode = value; }
        }

        /// <summary>
        /// The postal code is treated as plain text, so codes with letters or spaces pass as long
        /// as they stay within the length bound.
        /// </summary>
        public PostalCodeProperty()
        {
          var objInfo = new GasServiceObjectInfo();

          Metadata = new ObjMetadata
          {
            Id = METADATA_ID,
            Name = METADATA_ID,
            DisplayName = MasterDataPropertyStrings.GasServicePropertyName_PostalCode,

            ValueType = DataType.String,
            Required = objInfo.PostalCode.Required
          };
          // Min of 0 with Max from the shared MaxLength for the postal code.
          Min = 0;
          Max = objInfo.PostalCode.MaxLength;
        }
    }
}
