/*
 * Links a move-out to its move-in by holding the move-in's id as a hidden string property.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts.Properties
{
    public static class MoveInIdProperty
    {
        public static readonly string METADATA_ID = "moveinid";
    }

    public class MoveInIdProperty<TObj> : BaseTypeStringObjProperty<TObj>
      where TObj : class, IMoveOut
    {
        protected override string InternalValue
        {
            get
            {
                return Obj.MoveInId;
            }
            set
            {
                Obj.MoveInId = value;
            }
        }

        /// <summary>
        /// The metadata declares a Guid value type while the value stays a plain string passed
        /// through unparsed; DisplayName is empty and Visible is false.
        /// </summary>
        public MoveInIdProperty(ObjectPropMetadata propMeta)
        {
            Metadata = new ObjMetadata
            {
                Id = MoveInIdProperty.METADATA_ID,
                Name = MoveInIdProperty.METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Guid,
                Visible = false,
                Required = propMeta.Required
            };
        }
    }
}
