namespace MILEZO.Shared.Production.Fcr
{
    /// <summary>
    /// Structure contains argument for calculating the 
    /// total FCR (Feed Conversion Ration) value for 
    /// a <code>Location</code> and other related services
    /// of a certain batch.
    /// </summary>
    public class FcrRequestArg
    {
        /// <summary>
        /// Day of the batch the feed and weight values belong to; not nullable, so an unset value
        /// is zero.
        /// </summary>
        public int BatchDay{ get; set; }

        /// <summary>
        /// Gets or sets the feed consumption value
        /// </summary>
        /// <value>The feed consumption.</value>
        public decimal? FeedConsumption{ get; set; }

        /// <summary>
        /// Gets or sets the total weight.
        /// </summary>
        /// <value>The weight.</value>
        public decimal? Weight{ get; set; }

        /// <summary>
        /// Debug text only; null FeedConsumption or Weight prints as an empty field.
        /// </summary>
        public override string ToString ()
        {
            return string.Format ("[FcrRequestArg: BatchDay={0}, FeedConsumption={1}, Weight={2}]", BatchDay, FeedConsumption, Weight);
        }
    }
}
