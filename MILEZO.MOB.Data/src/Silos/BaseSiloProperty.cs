/*
 * Base for properties whose value is a Silo. Every subclass reports the resource id "silos", is
 * described as an object-typed value under the silo label, and shows its silo as text through
 * GetString.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.Silos
{
    public abstract class BaseSiloProperty<TObj> : BaseTypeObjectObjProperty<TObj, Silo> where TObj : class
    {
        public override string ResourceId
        {
            get
            {
                return "silos";
            }
        }

        protected BaseSiloProperty(ITypeObjectPropModelManager<Silo> manager) : base(manager)
        {
            Metadata = new ObjMetadata()
            {
                DisplayName = PropertyStrings.SiloPropertyName,
                ValueType = DataType.Object
            };
        }

        protected override string GetString(Silo obj)
        {
            // Only a missing silo becomes "-"; a silo whose Name is null still yields null.
            if (obj != null)
            {
                return obj.Name;
            }
            return "-";
        }
    }
}
