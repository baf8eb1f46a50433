/*
 * Exposes an organization user's last name as a text property. Whether it is required and its
 * maximum length both come from the shared OrganizationUserObjectInfo definition.
 */
using MOB.Common.Http;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Organization;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.OrganizationUsers.Property
{
    /// <summary>
    /// Organization user last name input text object.
    /// </summary>
    public class LastNameProperty : BaseTypeStringObjProperty<OrganizationUser>
	{
		/// <summary>
		/// Property metadata Id.
		/// </summary>
		public static readonly string METADATA_ID = "lastname";

        /// <summary>
        /// Property value.
        /// </summary>
        protected override string InternalValue { get { return Obj.LastName; } set { Obj.LastName = value; } }

        /// <summary>
        /// Constructor.
        /// </summary>
        public LastNameProperty()
        {
            // This instance is read twice below, for Required and for MaxLength, so both limits
            // come from one shared definition rather than values written here.
            var OrganizationUserObjectInfo = new OrganizationUserObjectInfo();
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.OrganizationUserPropertyName_LastName,
                ValueType = DataType.String,
                Required = OrganizationUserObjectInfo.LastName.Required
            };
			// Min 0 leaves the lower length bound open, so an empty value is allowed unless
			// Required rejects it.
			Min = 0;
			// For example, if LastName.MaxLength is 50, a 51-character name exceeds this
			// property's Max.
			Max = OrganizationUserObjectInfo.LastName.MaxLength;
		}
    }
}
