/*
 * Base for properties whose value is a whole Pesticide object. It binds them to the pesticide
 * resource id and gives them a shared display name and object value type. The referenced pesticide
 * is rendered by its name.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.Pesticides
{
    /// <summary>
    /// BaseProperty for the pesticide [Pesticide].
    /// </summary>
    public abstract class BasePesticideProperty<TObj> : BaseTypeObjectObjProperty<TObj, Pesticide>
        where TObj : class
    {
        #region IProperty
        /// <summary>
        /// Same resource string that PesticideApiManager passes to its base.
        /// </summary>
        public override string ResourceId { get { return "masterdata/pesticides"; } }
        #endregion

        protected BasePesticideProperty(ITypeObjectPropModelManager<Pesticide> manager) : base(manager)
        {
            Metadata = new ObjMetadata
            {
                DisplayName = MasterDataPropertyStrings.PesticidePropertyName,
                ValueType = DataType.Object
            };
        }

        protected override string GetString(Pesticide obj)
        {
            // A null pesticide renders as "-" instead of dereferencing Name.
            if (obj != null)
                return obj.Name;
            else
                return "-";
        }
    }
}
