/*
 * Exposes the string Id of an organization user as a Guid property. Reading parses Obj.Id with
 * Guid.Parse, which throws when Id is null or not a GUID. Writing null stores Guid.Empty's string
 * form, which reads back as Guid.Empty rather than null.
 */
using System;
using MOB.Common.Http;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.OrganizationUsers.Property
{
    /// <summary>
    /// Id input text object.
    /// </summary>
    public class IdProperty : BaseTypeGuidObjProperty<OrganizationUser>
	{
		/// <summary>
		/// Property metadata Id.
		/// </summary>
		public static readonly string METADATA_ID = "id";

        /// <summary>
        /// Property value.
        /// </summary>
        protected override Guid? InternalValue { get { return Guid.Parse(Obj.Id); } set { Obj.Id = value == null ? Guid.Empty.ToString() : value.Value.ToString(); } }

        /// <summary>
        /// Constructor.
        /// </summary>
        public IdProperty()
        {
            // No Required, ReadOnly or Visible flags are set, so those stay at whatever
            // ObjMetadata defaults to.
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Id,
                ValueType = DataType.Guid
            };
        }
    }
}
