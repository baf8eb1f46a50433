/*
 * Hidden property that links a veterinarian to its farm through the shared farm-reference base and
 * the farm manager. Only the id, name, visibility and required flag are set here, on metadata the
 * base already built.
 */
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Masterdata.Veterinarians.Property
{
    public class FarmIdProperty : BaseFarmProperty<Veterinarian>
    {
        public static readonly string METADATA_ID = "farmid";

        protected override string InternalValue { get => Obj.FarmId; set => Obj.FarmId = value; }

        public FarmIdProperty(ITypeObjectPropModelManager<Farm> manager) :
            base(manager)
        {
            var info = new Shared.Plugins.Main.Veterinarian.VeterinarianObjectInfo();
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Visible = false;
            Metadata.Required = info.FarmId.Required;
        }
    }
}
