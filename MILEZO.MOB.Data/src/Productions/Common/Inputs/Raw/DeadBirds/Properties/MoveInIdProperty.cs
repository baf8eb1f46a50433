/*
 * Exposes a dead-bird record's MoveInId string as a hidden property typed as a Guid in its
 * metadata, reading and writing the wrapped object directly.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{
    public static class MoveInIdProperty
    {
        public static readonly string METADATA_ID = "moveinid";
    }

    public class MoveInIdProperty<TObj> : BaseTypeStringObjProperty<TObj>
        where TObj : class, IDeadBird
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
        /// Used for Property List
        /// </summary>
        public MoveInIdProperty(ObjectPropMetadata propMeta)
        {
            // Required is copied from the supplied metadata. With no other constructor, property
            // metadata is always needed to create one.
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
