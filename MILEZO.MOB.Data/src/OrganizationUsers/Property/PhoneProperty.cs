/*
 * Lets the phone number of an organization user be read and edited as an optional free-text
 * property with no length limit.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Organization;

namespace MILEZO.MOB.Data.OrganizationUsers.Property
{
    /// <summary>
    /// Organization user phone input text object.
    /// </summary>
    public class PhoneProperty : BaseTypeStringObjProperty<OrganizationUser>
	{
        /// <summary>
        /// Property metadata Id.
        /// </summary>
        public static readonly string METADATA_ID = "phone";

        /// <summary>
        /// Property value.
        /// </summary>
        protected override string InternalValue { get { return Obj.Phone; } set { Obj.Phone = value; } }

        /// <summary>
        /// Constructor.
        /// </summary>
        public PhoneProperty()
        {
            var OrganizationUserObjectInfo = new OrganizationUserObjectInfo();
            // Required is fixed to false here, whereas the name properties take Required from
            // OrganizationUserObjectInfo.
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.OrganizationUserPropertyName_Phone,
                ValueType = DataType.String,
                Required = false
            };
			// With Min 0 and Max int.MaxValue an empty value passes and length is effectively
			// unbounded.
			Min = 0;
			Max = int.MaxValue;
		}
    }
}
