/*
 * Exposes a gas service's name as an editable string property. Its required flag and maximum
 * length come from the shared gas service object info.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.GasService;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Masterdata.GasServices.Property
{
    public class NameProperty : BaseTypeStringObjProperty<GasService>
    {
        public static readonly string METADATA_ID = "name";

        protected override string InternalValue
        {
            get { return Obj.Name; }
            set { Obj.Name = value; }
        }

        /// <summary>
        /// Builds complete metadata, unlike the farm and country properties, which adjust metadata
        /// set by their bases.
        /// </summary>
        public NameProperty()
        {
          var objInfo = new GasServiceObjectInfo();

          Metadata = new ObjMetadata
          {
            Id = METADATA_ID,
            Name = METADATA_ID,
            DisplayName = MasterDataPropertyStrings.GasServicePropertyName_Name,
            ValueType = DataType.String,
            Required = objInfo.Name.Required
          };
          // Min of 0 sets no lower bound, so an empty name can only be rejected through Required.
          Min = 0;
          Max = objInfo.Name.MaxLength;
        }
    }
}
