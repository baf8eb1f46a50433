/*
 * Exposes an organization's string Id as a hidden Guid property.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Organizations.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<Organization>
    {
        public static readonly string METADATA_ID = "id";

        #region Overrides of BaseTypeStringObjProperty<Organization>

        /// <summary>
        /// Reading parses Obj.Id and throws if it is null or not a Guid string. Writing null stores
        /// the string form of Guid.Empty, so this setter never leaves Id null.
        /// </summary>
        protected override Guid? InternalValue { get { return Guid.Parse(Obj.Id); } set { Obj.Id = (value.HasValue ? value.Value : Guid.Empty).ToString(); } }

        #endregion

        public IdProperty()
            : base()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Id,
                ValueType = DataType.Guid,
                Visible = false
            };
        }
    }
}
