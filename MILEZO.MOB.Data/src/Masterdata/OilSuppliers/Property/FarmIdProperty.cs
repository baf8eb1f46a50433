/*
 * Binds an oil supplier's FarmId to the shared farm property base, which receives the farm
 * manager; the field is hidden and its required flag comes from OilSupplierObjectInfo.
 */
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.OilSupplier;

namespace MILEZO.MOB.Data.Masterdata.OilSuppliers.Property
{
    public class FarmIdProperty : BaseFarmProperty<OilSupplier>
    {
        public static readonly string METADATA_ID = "farmid";

        protected override string InternalValue
        {
            get
            {
                return Obj.FarmId;
            }

            set
            {
                Obj.FarmId = value;
            }
        }

        public FarmIdProperty(ITypeObjectPropModelManager<Farm> manager) : base(manager)
        {
            OilSupplierObjectInfo objectInfo = new OilSupplierObjectInfo();
            // Only id, name, visibility and Required are changed here; the rest of Metadata stays
            // as the base constructor left it.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Visible = false;
            Metadata.Required = objectInfo.FarmId.Required;
        }
    }
}
