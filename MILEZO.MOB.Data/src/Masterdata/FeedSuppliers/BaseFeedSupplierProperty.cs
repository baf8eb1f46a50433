/*
 * Generic base for properties whose value is a feed supplier: it fixes the feedsuppliers resource
 * path, gives the property object-typed metadata with a localized display name, and shows the
 * supplier by its name.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers
{
    public abstract class BaseFeedSupplierProperty<TObj> : BaseTypeObjectObjProperty<TObj, FeedSupplier> where TObj : class
    {
        public override string ResourceId { get { return "masterdata/feedsuppliers"; } }

        protected BaseFeedSupplierProperty(ITypeObjectPropModelManager<FeedSupplier> manager) : base(manager)
        {
          Metadata = new ObjMetadata
          {
            DisplayName = MasterDataPropertyStrings.FeedSupplierPropertyName,
            ValueType = DataType.Object,
          };
        }

        protected override string GetString(FeedSupplier obj)
        {
          // A missing supplier shows as a dash rather than as empty text.
          return obj != null ? obj.Name : "-";
        }
    }
}
