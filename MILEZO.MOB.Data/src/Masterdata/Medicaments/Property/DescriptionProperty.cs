/*
 * Binds a medicament's description as a string property. Its required flag and maximum length come
 * from the shared MedicamentObjectInfo, so those limits change with the shared definition instead
 * of being set here.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Medicament;
using System;

namespace MILEZO.MOB.Data.Masterdata.Medicaments.Property
{
    public class DescriptionProperty : BaseTypeStringObjProperty<Medicament>
    {
        public static readonly string METADATA_ID = "description";
        protected override string InternalValue
        {
            get { return Obj.Description; }
            set { Obj.Description = value; }
        }

        public DescriptionProperty()
        {
            // A new info object is made only to read Description's required flag and maximum
            // length.
            var info = new MedicamentObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.MedicamentPropertyName_Description,
                ValueType = DataType.String,
                Required = info.Description.Required
            };

            // A minimum of 0 allows an empty description, and the upper bound is the shared
            // maximum length.
            Min = 0;
            Max = info.Description.MaxLength;
        }
    }
}
