/*
 * Base for properties that point from another object to an Oil record. It fixes the resource id to
 * the oils resource and sets a display name and the object value type for the link.
 */
using System;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.Oils
{
    public abstract class BaseOilProperty<TObj> : BaseTypeObjectObjProperty<TObj, Oil>
        where TObj : class
    {
        public override string ResourceId
        {
            get
            {
                return "masterdata/oils";
            }
        }

        protected BaseOilProperty(ITypeObjectPropModelManager<Oil> manager): base(manager)
        {
            Metadata = new ObjMetadata
            {
                DisplayName = MasterDataPropertyStrings.OilPropertyName,
                ValueType = DataType.Object,
            };
        }

        /// <summary>
        /// Gives the text shown for the referenced oil: a dash when no oil is linked, otherwise the
        /// oil's name.
        /// </summary>
        protected override string GetString(Oil obj)
        {
            if (obj == null)
            {
                return "-";
            }

            return obj.Name;
        }
    }
}
