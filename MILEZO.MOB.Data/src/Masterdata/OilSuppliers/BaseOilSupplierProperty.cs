/*
 * Base for properties whose value is a whole OilSupplier object. It binds them to the oil supplier
 * resource id and gives them a shared display name and object value type. The referenced supplier
 * is rendered by its name.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.OilSuppliers
{
    /// <summary>
    /// BaseProperty for the oil supplier [OilSupplier].
    /// </summary>
    public abstract class BaseOilSupplierProperty<TObj> : BaseTypeObjectObjProperty<TObj, OilSupplier>
        where TObj : class
    {
        #region IProperty
        /// <summary>
        /// Same resource string that OilSupplierApiManager passes to its base, so property and API
        /// manager refer to one resource.
        /// </summary>
        public override string ResourceId { get { return "masterdata/oilsuppliers"; } }
        #endregion

        protected BaseOilSupplierProperty(ITypeObjectPropModelManager<OilSupplier> manager) : base(manager)
        {
            Metadata = new ObjMetadata
            {
                DisplayName = MasterDataPropertyStrings.OilSupplierPropertyName,
                ValueType = DataType.Object
            };
        }

        protected override string GetString(OilSupplier obj)
        {
            // A null supplier renders as "-" instead of dereferencing Name.
            if (obj != null)
                return obj.Name;
            else
                return "-";
        }
    }
}
