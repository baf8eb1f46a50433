using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.Pesticides.Property
{
    /// <summary>
    /// Property for the id of the pesticide [Pesticide.Id].
    /// For a new model, the client generates a UUID and the server overrides it after updating.
    /// </summary>
    public class IdProperty : BaseTypeGuidObjProperty<Pesticide>
    {
        /// <summary>
        /// The id is used as both Id and Name of the metadata; keep it stable.
        /// </summary>
        public static readonly string METADATA_ID = "id";

        #region ObjProperty
        protected override Guid? InternalValue
        {
            // Guid.Parse throws if Obj.Id is null or not a valid Guid.
            get { return Guid.Parse(Obj.Id); }
            // A null value is stored as Guid.Empty, so Id never becomes null through this setter.
            set { Obj.Id = value?.ToString() ?? Guid.Empty.ToString(); }
        }
        #endregion

        public IdProperty()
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
