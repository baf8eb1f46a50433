/*
 * Base for properties whose value refers to a Farm. It registers under resource id "farms", labels
 * itself with the farm property name as an object-typed value, and shows the farm's Name, or "-"
 * when no farm is given.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Farms
{
    public abstract class BaseFarmProperty<TObj> : BaseTypeObjectObjProperty<TObj, Farm> where TObj : class
    {
        public override string ResourceId
        {
            get
            {
                return "farms";
            }
        }

        protected BaseFarmProperty(ITypeObjectPropModelManager<Farm> manager) : base(manager)
        {
            Metadata = new ObjMetadata()
            {
                DisplayName = PropertyStrings.FarmPropertyName,
                ValueType = DataType.Object
            };
        }

        protected override string GetString(Farm obj)
        {
            if (obj != null)
                return obj.Name;
            else
                return "-";
        }
    }
}
