/*
 * Base class for properties whose value is a Country picked through a country manager. It fixes
 * the resource id and sets metadata with the country display name and the object type.
 */
using System;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Countries
{
    public abstract class BaseCountryProperty<TObj> : BaseTypeObjectObjProperty<TObj, Country> where TObj : class
    {
        public override string ResourceId
        {
            get
            {
                return "countries";
            }
        }

        protected BaseCountryProperty(ITypeObjectPropModelManager<Country> manager) : base(manager)
        {
            Metadata = new ObjMetadata()
            {
                DisplayName = PropertyStrings.CountryPropertyName,
                ValueType = DataType.Object
            };
        }

        protected override string GetString(Country obj)
        {
            // A missing country is shown as a dash instead of empty text.
            return obj != null ? obj.Display : "-";
        }
    }
}
