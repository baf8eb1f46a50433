/*
 * Property metadata for object values, adding nothing beyond the required flag.
 */
namespace MILEZO.Shared.Core.Metadata
{
    public class ObjectPropMetadata : BasePropMetadata
    {
        public ObjectPropMetadata(bool mandatory) : base(mandatory)
        { }
    }
}
