/*
 * Binds a water service's FarmId to the farm-reference property base, which gets the farm model
 * manager. The field is hidden, and its Required flag comes from WaterServiceObjectInfo.
 */
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.WaterService;

namespace MILEZO.MOB.Data.Masterdata.WaterServices.Property
{
    public class FarmIdProperty : BaseFarmProperty<WaterService>
    {
        public static readonly string METADATA_ID = "farmid";

        protected override string InternalValue
        {
            get => Obj.FarmId;
            set => Obj.FarmId = value;
        }

        public FarmIdProperty(ITypeObjectPropModelManager<Farm> manager) : base(manager)
        {
            WaterServiceObjectInfo objInfo = new WaterServiceObjectInfo();

            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            // The field stays hidden. WaterServiceManager's CreateBySelectedFarm methods supply
            // the farm from the selected-farm setting.
            Metadata.Visible = false;
            Metadata.Required = objInfo.FarmId.Required;
        }
    }
}
