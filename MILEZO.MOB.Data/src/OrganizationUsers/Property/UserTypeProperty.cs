/*
 * Presents the integer UserType of an organization user as an enum property typed on UserType. It
 * maps 0, 1 and 2 to the owner, admin and user display strings, and takes its required flag from
 * OrganizationUserObjectInfo.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Organization;

namespace MILEZO.MOB.Data.OrganizationUsers.Property
{
    /// <summary>
    /// Organization user type input object.
    /// </summary>
    public class UserTypeProperty : BaseTypeEnumObjProperty<OrganizationUser, UserType>
	{
		/// <summary>
		/// Property metadata Id.
		/// </summary>
		public static readonly string METADATA_ID = "usertype";

		/// <summary>
		/// Property value.
		/// </summary>
		protected override int? InternalValue { get { return Obj.UserType; } set { Obj.UserType = value; } }

        /// <summary>
        /// Constructor.
        /// </summary>
        public UserTypeProperty()
		{
            // Only UserType.Required is read from this shared definition; an enum value has no
            // length limits to copy.
            var OrganizationUserObjectInfo = new OrganizationUserObjectInfo();
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.OrganizationUserPropertyName_UserType,
                ValueType = DataType.Enum,
                Required = OrganizationUserObjectInfo.UserType.Required
            };

            // The keys are matched against the int from ToModel's (int) cast and sent back through
            // ToApiModel's enum cast, so they must equal the UserType numeric values. For example,
            // a stored 1 displays the admin string and is sent back as the enum member numbered 1.
            Enums = new Dictionary<int, string>()
            {
                { 0, PropertyStrings.OrganizationUserPropertyDisplay_UserType_Owner },
	            { 1, PropertyStrings.OrganizationUserPropertyDisplay_UserType_Admin },
	            { 2, PropertyStrings.OrganizationUserPropertyDisplay_UserType_User }
            };
        }
    }
}
