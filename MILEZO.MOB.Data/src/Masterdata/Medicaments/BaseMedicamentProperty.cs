/*
 * Base for properties whose value is a Medicament object. It shares the "masterdata/medicaments"
 * resource id with the manager and the API manager, marks the value as an object, and renders the
 * medicament as its name.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Masterdata.Medicaments
{
    public abstract class BaseMedicamentProperty<TObj> : BaseTypeObjectObjProperty<TObj, Medicament> where TObj : class
    {
        public override string ResourceId => "masterdata/medicaments";

        protected BaseMedicamentProperty(ITypeObjectPropModelManager<Medicament> manager) : base(manager)
        {
            Metadata = new ObjMetadata
            {
                DisplayName = MasterDataPropertyStrings.MedicamentPropertyName,
                ValueType = DataType.Object
            };
        }

        protected override string GetString(Medicament obj)
        {
            // A missing medicament shows as a dash rather than throwing.
            return obj != null ? obj.Name : "-";
        }
    }
}
