using System;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Organization.Organizations;

namespace MILEZO.MOB.Data.OrganizationUsers
{
    /// <summary>
    /// Base Organization input property class.
    /// </summary>
    /// <typeparam name="TObj"></typeparam>
    public abstract class BaseOrganizationUserProperty<TObj> : BaseTypeObjectObjProperty<TObj, OrganizationUser> where TObj : class
    {
		/// <summary>
		/// Resource id
		/// </summary>
		public override string ResourceId { get { return "organizations/users"; } }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="manager"></param>
		protected BaseOrganizationUserProperty(ITypeObjectPropModelManager<OrganizationUser> manager) : base(manager)
        {
            // Only the display name and value type are set here; subclasses set Id, Name and
            // Required on this instance afterwards.
            Metadata = new ObjMetadata()
            {
                DisplayName = PropertyStrings.OrganizationUserPropertyName,
                ValueType = DataType.Object,
            };
        }

        /// <summary>
        /// Get string
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected override string GetString(OrganizationUser obj)
        {
            // With no user the display is a dash, so lists never show a blank cell.
            if (obj == null)
                return "-";

            // Show name if name is not null.
            if (!string.IsNullOrEmpty(obj.FirstName))
                return $"{obj.FirstName} {obj.LastName}";

            // Show last name if it is not null.
            if (!string.IsNullOrEmpty(obj.LastName))
                return obj.LastName;

            // Show e-mail if both names are null.
            return obj.Email;
        }
    }
}
