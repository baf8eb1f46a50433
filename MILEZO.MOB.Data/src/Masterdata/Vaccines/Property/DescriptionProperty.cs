/*
 * String descriptor for a vaccine's description. Its required flag and its maximum length come
 * from the shared VaccineObjectInfo, so local validation follows the same limits as the shared
 * vaccine definition.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Vaccine;
using static MILEZO.MOB.Data.Resources.PropertyStrings;

namespace MILEZO.MOB.Data.Masterdata.Vaccines.Property
{
    public class DescriptionProperty : BaseTypeStringObjProperty<Vaccine>
    {
        public static readonly string METADATA_ID = "description";

        protected override string InternalValue
        {
            get => Obj.Description;
            set => Obj.Description = value;
        }

        /// <summary>
        /// A new VaccineObjectInfo is built for each instance, only to read the description field's
        /// rules.
        /// </summary>
        public DescriptionProperty()
        {
            var objInfo = new VaccineObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = VaccinePropertyName_Description,

                ValueType = DataType.String,
                Required = objInfo.Description.Required
            };
            // Min 0 allows an empty description; whether it may be left unset depends on the
            // Required flag.
            Min = 0;
            Max = objInfo.Description.MaxLength;
        }
    }
}
