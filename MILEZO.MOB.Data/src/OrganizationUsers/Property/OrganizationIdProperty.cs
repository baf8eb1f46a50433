/*
 * Links an organization user to its organization through the string OrgId. The display text and
 * object lookup come from BaseOrganizationProperty and the organization manager passed in.
 */
using MOB.Common.Http;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Organization;
using MILEZO.MOB.Data.Organizations;

namespace MILEZO.MOB.Data.OrganizationUsers.Property
{
	/// <summary>
	/// Organization id input text object.
	/// </summary>
	public class OrganizationIdProperty : BaseOrganizationProperty<OrganizationUser>
    {
		/// <summary>
		/// Property metadata Id.
		/// </summary>
		public static readonly string METADATA_ID = "organizationid";


		/// <summary>
		/// Property value.
		/// </summary>
		protected override string InternalValue { get { return Obj.OrgId; } set { Obj.OrgId = value; } }

        /// <summary>
        /// Constructor.
        /// </summary>
        public OrganizationIdProperty(ITypeObjectPropModelManager<Organization> manager) : base(manager)
        {
            // The base constructor has already created Metadata with a display name and the Object
            // type. These lines only add Id, Name and Required, so they rely on that object
            // already existing.
            var organizationUserObjectInfo = new OrganizationUserObjectInfo();
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = organizationUserObjectInfo.OrganizationId.Required;
        }
    }
}
