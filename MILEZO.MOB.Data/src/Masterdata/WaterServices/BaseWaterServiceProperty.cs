/*
 * Holds the shared setup for properties whose value is a WaterService: a fixed resource id,
 * display metadata typed as an object, and a text form built from the service's name.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.WaterServices
{
    public abstract class BaseWaterServiceProperty<TObj> : BaseTypeObjectObjProperty<TObj, WaterService>
        where TObj : class
    {
        #region Overrides of ObjadataProperty
        public override string ResourceId { get { return "masterdata/waterservices"; } }

        #endregion

        protected BaseWaterServiceProperty(ITypeObjectPropModelManager<WaterService> manager)
            : base(manager)
        {
            // Only the display name and value type are set here, and this new instance replaces
            // any metadata the base constructor may have assigned.
            Metadata = new ObjMetadata
            {
                DisplayName = MasterDataPropertyStrings.WaterServicePropertyName,
                ValueType = DataType.Object
            };
        }

        protected override string GetString(WaterService obj)
        {
            if (obj != null)
            {
                return obj.Name;
            }
            // A null water service is shown as "-"; a non-null one shows its Name, which may
            // itself be null.
            return "-";
        }
    }
}
