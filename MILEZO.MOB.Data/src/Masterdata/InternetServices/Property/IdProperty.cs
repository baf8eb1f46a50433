/*
 * Exposes the string Id of an internet service as a hidden GUID property, converting between
 * string and Guid on every read and write.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Masterdata.InternetServices.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<InternetService>
    {
        public static readonly string METADATA_ID = "id";

        #region Property overrides
        protected override Guid? InternalValue
        {
            // Guid.Parse throws when the stored Id is null or not in a GUID format.
            get => Guid.Parse(Obj.Id);
            // A null value is stored as the string of Guid.Empty, so a later read returns
            // Guid.Empty rather than null.
            set => Obj.Id = value == null ? Guid.Empty.ToString() : value.Value.ToString();
        }
        #endregion Property overrides

        public IdProperty() : base()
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
