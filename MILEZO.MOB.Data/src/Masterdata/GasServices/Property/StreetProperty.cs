/*
 * Exposes a gas service's street as an editable string property. Its required flag and maximum
 * length come from the shared gas service object info.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.GasService;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Masterdata.GasServices.Property
{
    public class StreetProperty : BaseTypeStringObjProperty<GasService>
    {
        public static readonly string METADATA_ID = "street";

        protected override string InternalValue
        {
            get { return Obj.Street; }
            set { Obj.Street = value; }
        }

        /// <summary>
        /// The metadata id and name both use the street identifier, and the display name comes from
        /// the master-data resources.
        /// </summary>
        public StreetProperty()
        {
          var objInfo = new GasServiceObjectInfo();

          Metadata = new ObjMetadata
          {
            Id = METADATA_ID,
            Name = METADATA_ID,
            DisplayName = MasterDataPropertyStrings.GasServicePropertyName_Street,

            ValueType = DataType.String,
            Required = objInfo.Street.Required
          };
          // Min of 0 with Max from the shared MaxLength, so Required alone decides whether the
          // street may be blank.
          Min = 0;
          Max = objInfo.Street.MaxLength;
        }
    }
}
