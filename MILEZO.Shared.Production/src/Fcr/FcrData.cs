namespace MILEZO.Shared.Production.Fcr
{
	/// <summary>
	/// Holds FCR values with their goals and limit flags; every member is nullable, so null means
	/// not available rather than zero.
	/// </summary>
	public class FcrData
	{
        /// <summary>
        /// Gets or sets the total FCR: Feed Conversion Ratio
        /// </summary>
        /// <value>The total FCR.</value>
        public decimal? TotalFcr{ get; set; }

        /// <summary>
        /// Gets or sets the weekly FCR: Feed Conversion Ratio
        /// </summary>
        /// <value>The weekly FCR.</value>
        public decimal? WeeklyFcr{ get; set; }

        /// <summary>
        /// Whether the Total FCR exceeding the limits
        /// </summary>
        public bool? TotalFcrError{ get; set; }

        /// <summary>
        /// Wheter the Weekly FCR exceeding the limits
        /// </summary>
        public bool? WeeklyFcrError{ get; set; }

        /// <summary>
        /// Goal for the Total FCR
        /// </summary>
        public decimal? TotalFcrGoal{ get; set; }

        /// <summary>
        /// Goal for the Weekly FCR
        /// </summary>
        public decimal? WeeklyFcrGoal{ get; set; }
    }
}
