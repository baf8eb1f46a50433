/*
 * Binds a gas service's farm id to the shared farm property base as a hidden field, with its
 * required flag taken from the gas service object info.
 */
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.GasService;

namespace MILEZO.MOB.Data.Masterdata.GasServices.Property
{
    public class FarmIdProperty : BaseFarmProperty<GasService>
    {
        public static readonly string METADATA_ID = "farmid";

        protected override string InternalValue
        {
            get { return Obj.FarmId; }
            set { Obj.FarmId = value; }
        }

        public FarmIdProperty(ITypeObjectPropModelManager<Farm> manager) : base(manager)
        {
          // Changes the metadata built by the base constructor rather than replacing it.
          Metadata.Id = METADATA_ID;
          Metadata.Name = METADATA_ID;
          Metadata.Visible = false;

          var objInfo = new GasServiceObjectInfo();
          Metadata.Required = objInfo.FarmId.Required;
        }
    }
}
