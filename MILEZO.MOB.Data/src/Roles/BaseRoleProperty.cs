/*
 * Base for object properties whose value is a Role, tying them to the roles resource and showing a
 * role by its name.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Roles
{
    public abstract class BaseRoleProperty<TObj> : BaseTypeObjectObjProperty<TObj, Role> where TObj : class
    {
        public override string ResourceId => "roles";

        protected BaseRoleProperty(ITypeObjectPropModelManager<Role> manager) : base(manager)
        {
            Metadata = new ObjMetadata
            {
                DisplayName = PropertyStrings.RolePropertyName,
                ValueType = DataType.Object
            };
        }

        /// <summary>
        /// Returns the role's Name, or "-" when no role is set.
        /// </summary>
        protected override string GetString(Role obj)
        {
            if (obj != null)
            {
                return obj.Name;
            }

            return "-";
        }
    }
}
