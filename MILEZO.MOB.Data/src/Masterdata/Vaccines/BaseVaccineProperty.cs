/*
 * Base class for properties whose value refers to a Vaccine record. It fixes the resource id,
 * display name and object data type, and shows the referenced vaccine by its name.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Masterdata.Vaccines
{
    public abstract class BaseVaccineProperty<TObj> : BaseTypeObjectObjProperty<TObj, Vaccine>
        where TObj : class
    {
        public override string ResourceId => "masterdata/vaccines";

        protected BaseVaccineProperty(ITypeObjectPropModelManager<Vaccine> manager) :
            base(manager)
        {
            Metadata = new ObjMetadata
            {
                DisplayName = MasterDataPropertyStrings.VaccinePropertyName,
                ValueType = DataType.Object
            };
        }

        protected override string GetString(Vaccine obj)
        {
            // When no vaccine is referenced, the display text is a single dash rather than an
            // empty string.
            return obj != null ? obj.Name : "-";
        }
    }
}
