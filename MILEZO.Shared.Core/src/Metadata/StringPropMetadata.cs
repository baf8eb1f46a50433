/*
 * Property metadata for text values, adding a maximum length alongside the required flag.
 */
namespace MILEZO.Shared.Core.Metadata
{
    public class StringPropMetadata : BasePropMetadata
    {
        public StringPropMetadata(bool mandatory, int maxLength) : base(mandatory)
        {
            this.MaxLength = maxLength;
        }
        public int MaxLength { get; set; }
    }
}
