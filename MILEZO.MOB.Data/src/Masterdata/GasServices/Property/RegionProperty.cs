/*
 * Exposes a gas service's region as an editable string property. Its required flag and maximum
 * length come from the shared gas service object info.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.GasService;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Masterdata.GasServices.Property
{
    public class RegionProperty : BaseTypeStringObjProperty<GasService>
    {
        public static readonly string METADATA_ID = "region";

        protected override string InternalValue
        {
            get { return Obj.Region; }
            set { Obj.Region = value; }
        }

        /// <summary>
        /// The metadata id and name both use the region identifier.
        /// </summary>
        public RegionProperty()
        {
          var objInfo = new GasServiceObjectInfo();

          Metadata = new ObjMetadata
          {
            Id = METADATA_ID,
            Name = METADATA_ID,
            DisplayName = MasterDataPropertyStrings.GasServicePropertyName_Region,

            ValueType = DataType.String,
            Required = objInfo.Region.Required
          };
          // Min of 0 with Max from the shared MaxLength, so Required decides whether the region
          // may be blank.
          Min = 0;
          Max = objInfo.Region.MaxLength;
        }
    }
}
