/*
 * Edits an animal supplier's RegisterId as the string property "vvvonumber", labelled with the
 * bird supplier VVVO resource string.
 */
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.AnimalSuppliers.Property
{
    public class VvvoNumberProperty : Data.Property.BaseTypeStringObjProperty<AnimalSupplier>
    {
        public static readonly string METADATA_ID = "vvvonumber";

        /// <summary>
        /// The metadata id and the model field differ: values read or written here go to
        /// RegisterId.
        /// </summary>
        protected override string InternalValue
        {
            get { return Obj.RegisterId; }
            set { Obj.RegisterId = value; }
        }

        public VvvoNumberProperty()
        {
            var IAnimalSupplier = new Shared.Plugins.Main.AnimalSupplier.AnimalSupplierObjectInfo();
            Metadata = new Data.Property.ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.BirdSupplierPropertyName_VvvoNumber,
                ValueType = Data.Property.DataType.String,
                Required = IAnimalSupplier.RegisterId.Required
            };

            // The minimum is 0, and the maximum length, like Required, comes from the RegisterId
            // entry of AnimalSupplierObjectInfo.
            base.Min = 0;
            Max = IAnimalSupplier.RegisterId.MaxLength;
        }
    }
}
