/*
 * Exposes a move's MoveInId as a hidden property whose value passes through as a string with no
 * parsing, while its metadata declares the Guid data type.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Moves.Properties
{
    public static class MoveInIdProperty
    {
        public static readonly string METADATA_ID = "moveinid";
    }

    public class MoveInIdProperty<TObj> : BaseTypeStringObjProperty<TObj>
        where TObj : class, IMove
    {
        protected override string InternalValue
        {
            get { return Obj.MoveInId; }
            set { Obj.MoveInId = value; }
        }

        public MoveInIdProperty(ObjectPropMetadata propMeta)
        {
            // No display name is set, which matches Visible = false; only the required flag comes
            // from propMeta.
            Metadata = new ObjMetadata()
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
