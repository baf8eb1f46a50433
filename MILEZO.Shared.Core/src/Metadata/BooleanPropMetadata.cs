/*
 * Property metadata for boolean values, adding nothing beyond the required flag.
 */
namespace MILEZO.Shared.Core.Metadata
{
    public class BooleanPropMetadata : BasePropMetadata
    {
        public BooleanPropMetadata(bool mandatory) : base(mandatory)
        { }
    }
}
