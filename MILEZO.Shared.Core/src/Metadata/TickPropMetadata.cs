/*
 * Property metadata for tick values, adding nothing beyond the required flag.
 */
namespace MILEZO.Shared.Core.Metadata
{
    public class TickPropMetadata : BasePropMetadata
    {
        public TickPropMetadata(bool mandatory) : base(mandatory)
        { }
    }
}
