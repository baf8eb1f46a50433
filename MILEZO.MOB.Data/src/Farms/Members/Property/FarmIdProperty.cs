/*
 * Lets a farm member's FarmId be edited as a farm lookup, taking its required flag from the shared
 * FarmMemberObjectInfo definition.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Farm;

namespace MILEZO.MOB.Data.Farms.Members.Property
{
    public class FarmIdProperty : BaseFarmProperty<FarmMember>
    {
        public static readonly string METADATA_ID = "farmid";

        protected override string InternalValue { get => Obj.FarmId; set => Obj.FarmId = value; }

        public FarmIdProperty(ITypeObjectPropModelManager<Farm> manager) : base(manager)
        {
            FarmMemberObjectInfo objectInfo = new FarmMemberObjectInfo();

            // Metadata is edited in place, so the base constructor must already have created it,
            // unlike the time properties, which assign a new object.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = objectInfo.FarmId.Required;
        }
    }
}
