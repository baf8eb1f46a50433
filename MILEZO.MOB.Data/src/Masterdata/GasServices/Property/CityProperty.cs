/*
 * Exposes a gas service's city as an editable string property. Its required flag and maximum
 * length come from the shared gas service object info.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.GasService;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Masterdata.GasServices.Property
{
    public class CityProperty : BaseTypeStringObjProperty<GasService>
    {
        public static readonly string METADATA_ID = "city";

        protected override string InternalValue
        {
            get { return Obj.City; }
            set { Obj.City = value; }
        }

        /// <summary>
        /// Reads the shared object info fresh for each instance, so the limits stay the same as
        /// those used elsewhere for gas services.
        /// </summary>
        public CityProperty()
        {
          var objInfo = new GasServiceObjectInfo();

          Metadata = new ObjMetadata
          {
            Id = METADATA_ID,
            Name = METADATA_ID,
            DisplayName = MasterDataPropertyStrings.GasServicePropertyName_City,

            ValueType = DataType.String,
            Required = objInfo.City.Required
          };
          // Min is 0 and Max follows the shared MaxLength, so Required alone decides whether the
          // city may be left empty.
          Min = 0;
          Max = objInfo.City.MaxLength;
        }
    }
}
