/*
 * Exposes a gas service's fax number as an editable string property with limits from the shared
 * gas service object info.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.GasService;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Masterdata.GasServices.Property
{
    public class FaxProperty : BaseTypeStringObjProperty<GasService>
    {
        public static readonly string METADATA_ID = "fax";

        protected override string InternalValue
        {
            get { return Obj.Fax; }
            set { Obj.Fax = value; }
        }

        public FaxProperty()
        {
          var objInfo = new GasServiceObjectInfo();

          Metadata = new ObjMetadata
          {
            Id = METADATA_ID,
            Name = METADATA_ID,
            DisplayName = MasterDataPropertyStrings.GasServicePropertyName_Fax,

            ValueType = DataType.String,
            Required = objInfo.Fax.Required
          };
          // Min of 0 with Max from the shared MaxLength bounds the fax, and emptiness is governed
          // by Required.
          Min = 0;
          Max = objInfo.Fax.MaxLength;
        }
    }
}
