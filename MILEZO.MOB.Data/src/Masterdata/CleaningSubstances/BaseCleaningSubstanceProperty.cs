/*
 * Base for properties whose value points to a cleaning substance. It ties them to the cleaning
 * substance model manager and resource id, and shows the referenced substance by its name.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.CleaningSubstances
{
    public abstract class BaseCleaningSubstanceProperty<TObj>
        : BaseTypeObjectObjProperty<TObj, CleaningSubstance>
        where TObj: class
    {
        public override string ResourceId => "masterdata/cleaningsubstances";

        protected BaseCleaningSubstanceProperty(ITypeObjectPropModelManager<CleaningSubstance> manager) : base(manager)
        {
            this.Metadata = new ObjMetadata
            {
                DisplayName = MasterDataPropertyStrings.CleaningSubstancePropertyName,
                ValueType = DataType.Object
            };
        }

        /// <summary>
        /// When obj is null the display text is "-"; otherwise it is Name as stored, which may
        /// itself be null.
        /// </summary>
        protected override string GetString(CleaningSubstance obj)
        {
            if (obj != null)
            {
                return obj.Name;
            }

            return "-";
        }
    }
}
