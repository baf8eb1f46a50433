/*
 * Abstract base for properties of some owner object whose value is a GasService. It ties them to
 * the gas-service resource, gives them object-typed metadata with a localized display name, and
 * renders a referenced service by its name.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.GasServices
{
    public abstract class BaseGasServiceProperty<TObj> : BaseTypeObjectObjProperty<TObj, GasService> where TObj : class
    {
        #region Property overrides
        public override string ResourceId => "masterdata/gasservices";

        #endregion Property overrides
        protected BaseGasServiceProperty(ITypeObjectPropModelManager<GasService> manager) : base(manager)
        {
            Metadata = new ObjMetadata
            {
                DisplayName = MasterDataPropertyStrings.GasServicePropertyName,
                ValueType = DataType.Object
            };
        }
        protected override string GetString(GasService obj)
        {
            if (obj != null)
            {
                return obj.Name;
            }
            else
            {
                // A missing gas service is shown as a dash, so the display never turns up empty or
                // null.
                return "-";
            }
        }
    }
}
