/*
 * Hidden descriptor that exposes a silo disinfection's string Id as a Guid value.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Silos.Activities.Disinfections.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<SiloDisinfection>
    {
        public static readonly string METADATA_ID = "id";

        #region Constructors
        public IdProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Id,
                ValueType = DataType.Guid,
                Visible = false,
            };
        }
        #endregion Constructors

        protected override Guid? InternalValue
        {

            // The getter parses with new Guid, which throws when Obj.Id is null or not valid Guid
            // text.
            get => new Guid(Obj.Id);
            // A null value is stored as the text of Guid.Empty, so this setter never leaves Id
            // null.
            set => Obj.Id = (value ?? Guid.Empty).ToString();
        }
    }
}
