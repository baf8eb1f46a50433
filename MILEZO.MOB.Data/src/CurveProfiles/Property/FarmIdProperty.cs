/*
 * Exposes a curve profile's FarmId as a hidden farm reference. The base class, given the farm
 * manager, supplies Metadata, so this constructor only adjusts the id, name, visibility and
 * required flag instead of replacing it.
 */
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.MasterData.CurveProfile;

namespace MILEZO.MOB.Data.CurveProfiles.Property
{
    public class FarmIdProperty : BaseFarmProperty<CurveProfile>
    {
        public static readonly string METADATA_ID = "farmid";

        protected override string InternalValue
        {
            get => Obj.FarmId;
            set => Obj.FarmId = value;
        }

        public FarmIdProperty(ITypeObjectPropModelManager<Farm> manager) : base(manager)
        {
            var info = new CurveProfileObjectInfo();

            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Visible = false;
            Metadata.Required = info.FarmId.Required;
        }
    }
}
