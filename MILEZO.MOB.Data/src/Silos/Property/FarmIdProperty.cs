/*
 * Links a silo to its farm through a hidden farm reference property whose required flag comes from
 * the shared silo description.
 */
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Silos.Property
{
    public class FarmIdProperty : BaseFarmProperty<Silo>
    {
        protected override string InternalValue
        {
            get => Obj.FarmId;
            set => Obj.FarmId = value;
        }

        public static readonly string METADATA_ID = "farmid";

        public FarmIdProperty(ITypeObjectPropModelManager<Farm> manager) : base(manager)
        {
            var siloInfo = new SiloObjectInfoExtensions();
            // Metadata is not created here; these fields adjust the object already set up by the
            // base constructor.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Visible = false;
            Metadata.Required = siloInfo.FarmId.Required;
        }
    }
}
