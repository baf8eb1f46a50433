/*
 * Binds a medicament's name as a string property. Its required flag and maximum length come from
 * the shared MedicamentObjectInfo, so validation follows the shared definition.
 */
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Medicament;
using System;

namespace MILEZO.MOB.Data.Masterdata.Medicaments.Property
{
    public class NameProperty : BaseTypeStringObjProperty<Medicament>
    {
        public static readonly string METADATA_ID = "name";
        protected override string InternalValue
        {
            get { return Obj.Name; }
            set { Obj.Name = value; }
        }

        public NameProperty()
        {
            // The info object is used only to read Name's required flag and maximum length.
            var info = new MedicamentObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.MedicamentPropertyName_Name,
                ValueType = DataType.String,
                Required = info.Name.Required
            };

            // A minimum of 0 means no length floor is set here; an empty name is ruled out only by
            // the Required flag.
            Min = 0;
            Max = info.Name.MaxLength;
        }
    }
}
