/*
 * Exposes an organization user's first name as a text property. Whether it is required and its
 * maximum length both come from the shared OrganizationUserObjectInfo definition.
 */
using MOB.Common.Http;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Organization;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.OrganizationUsers.Property
{
    /// <summary>
    /// Organization user first name input text object.
    /// </summary>
    public class FirstNameProperty : BaseTypeStringObjProperty<OrganizationUser>
	{
		/// <summary>
		/// Property metadata Id.
		/// </summary>
		public static readonly string METADATA_ID = "firstname";

        /// <summary>
        /// Property value.
        /// </summary>
        protected override string InternalValue { get { return Obj.FirstName; } set { Obj.FirstName = value; } }

        /// <summary>
        /// Constructor.
        /// </summary>
        public FirstNameProperty()
        {
            // This instance is read twice below, for Required and for MaxLength, so both limits
            // come from one shared definition rather than values written here.
            var OrganizationUserObjectInfo = new OrganizationUserObjectInfo();
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.OrganizationUserPropertyName_FirstName,
                ValueType = DataType.String,
                Required = OrganizationUserObjectInfo.FirstName.Required
            };
			// Min 0 leaves the lower length bound open, so an empty value is allowed unless
			// Required rejects it.
			Min = 0;
			// For example, if FirstName.MaxLength is 50, a 51-character name exceeds this
			// property's Max.
			Max = OrganizationUserObjectInfo.FirstName.MaxLength;
		}
    }
}
