namespace MILEZO.Shared.Core.Metadata
{
    public class NumericPropMetadata : BasePropMetadata
    {
        /// <summary>
        /// The constructor does not check that min is at most max.
        /// </summary>
        public NumericPropMetadata(bool required, decimal min, decimal max) : base(required)
        {
            this.Min = min;
            this.Max = max;
        }

        public decimal Min { get; set; }
        public decimal Max { get; set; }
    }
}
