/*
 * Presents the integer Status of an organization user as an enum property typed on UserStatus. It
 * maps the stored values 0, 1 and 2 to the pending, accepted and rejected display strings.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Organization;

namespace MILEZO.MOB.Data.OrganizationUsers.Property
{
    /// <summary>
    /// Organization's status input text object.
    /// </summary>
    public class StatusProperty : BaseTypeEnumObjProperty<OrganizationUser, UserStatus>
	{
		/// <summary>
		/// Property metadata Id.
		/// </summary>
		public static readonly string METADATA_ID = "status";

		/// <summary>
		/// Property value.
		/// </summary>
		protected override int? InternalValue { get { return Obj.Status; } set { Obj.Status = value; } }

        /// <summary>
        /// Constructor.
        /// </summary>
        public StatusProperty()
		{
            // No Required flag is set here, unlike UserTypeProperty, which takes it from
            // OrganizationUserObjectInfo.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.OrganizationUserPropertyName_Status,
                ValueType = DataType.Enum
            };

            // The keys are matched against the int that ToModel stores with its (int) cast, so
            // they must equal the UserStatus numeric values. A stored value outside 0 to 2 has no
            // entry, and a null Status matches no key.
            Enums = new Dictionary<int, string>()
            {
                { 0, PropertyStrings.OrganizationUserPropertyDisplay_Status_Pending },
	            { 1, PropertyStrings.OrganizationUserPropertyDisplay_Status_Accepted },
	            { 2, PropertyStrings.OrganizationUserPropertyDisplay_Status_Rejected }
            };
        }
    }
}
