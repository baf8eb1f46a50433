/*
 * Binds FarmHardwareIssue.Id as a hidden, Guid-typed property with an empty label; unlike
 * FarmIdProperty it sets no required flag.
 */
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Farms.Activities.HardwareIssues.Property
{
    public class IdProperty: BaseTypeStringObjProperty<FarmHardwareIssue>
    {
        public static readonly string METADATA_ID = "id";

        /// <summary>
        /// The string is stored as is, with no format check in this property.
        /// </summary>
        protected override string InternalValue
        {
            get => Obj.Id;
            set => Obj.Id = value;
        }

        public IdProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Guid,
                Visible = false
            };
        }
    }
}
