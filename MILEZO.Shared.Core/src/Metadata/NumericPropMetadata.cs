/*
 * Property metadata for numeric values, adding minimum and maximum bounds stored as decimals
 * alongside the required flag.
 */
namespace MILEZO.Shared.Core.Metadata
{
    public class NumericPropMetadata : BasePropMetadata
    {
        public NumericPropMetadata(bool mandatory, decimal minValue, decimal maxValue) : base(mandatory)
        {
            this.Min = minValue;
            this.Max = maxValue;
        }

        public decimal Min { get; set; }
        public decimal Max { get; set; }
    }
}
