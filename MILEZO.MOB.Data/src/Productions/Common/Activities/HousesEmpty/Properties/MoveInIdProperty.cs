/*
 * Maps a house-empty record's MoveInId string to a hidden property with no display name, declared
 * in its metadata as Guid-typed.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Activities.HousesEmpty.Properties
{
    public static class MoveInIdProperty
    {
        public static readonly string METADATA_ID = "moveinid";
    }

    public class MoveInIdProperty<TObj> : BaseTypeStringObjProperty<TObj>
        where TObj : class, IHouseEmpty
    {
        /// <summary>
        /// Reads and writes go straight to the object's MoveInId, with no conversion between string
        /// and Guid.
        /// </summary>
        protected override string InternalValue
        {
            get { return Obj.MoveInId; }
            set { Obj.MoveInId = value; }
        }

        public MoveInIdProperty(ObjectPropMetadata propMeta)
        {
            // Visible is false and DisplayName is empty; only requiredness is taken from propMeta.
            Metadata = new ObjMetadata
            {
                Id = MoveInIdProperty.METADATA_ID,
                Name = MoveInIdProperty.METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Guid,
                Visible = false,
                Required = propMeta.Required,
            };
        }
    }
}
