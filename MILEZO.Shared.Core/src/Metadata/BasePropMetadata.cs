/*
 * Base metadata for a property, holding whether a value is required.
 */
namespace MILEZO.Shared.Core.Metadata
{
    public class BasePropMetadata
    {
        public BasePropMetadata(bool mandatory)
        {
            this.Required = mandatory;
        }

        public bool Required { get; set; }
    }
}
