/*
 * Lets a farm member's RoleId be edited as a role lookup through the role manager, following the
 * same pattern as FarmIdProperty.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Roles;
using MILEZO.Shared.Plugins.Main.Farm;

namespace MILEZO.MOB.Data.Farms.Members.Property
{
    public class RoleIdProperty : BaseRoleProperty<FarmMember>
    {
        public static readonly string METADATA_ID = "roleid";
        protected override string InternalValue { get => Obj.RoleId; set => Obj.RoleId = value; }

        public RoleIdProperty(ITypeObjectPropModelManager<Role> manager) : base(manager)
        {
            FarmMemberObjectInfo objectInfo = new FarmMemberObjectInfo();

            // Only the id, the name and the required flag from FarmMemberObjectInfo change on the
            // Metadata that the base constructor must already have created.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = objectInfo.RoleId.Required;
        }
    }
}
