namespace MILEZO.Shared.Production.Error
{
    /// <summary>
    /// Production related used error codes
    /// </summary>
    public enum SharedProuctionErrorCode
	{
        /// <summary>
        /// One of the values is required
        /// </summary>
        RequiredFarmOrHouse = 100,

        /// <summary>
        /// Aready exists in DB (E.g: One User can not register to multiple same name Farms)
        /// </summary>
        ObjectAlreadyExists = 101,

        /// <summary>
        /// Invalid Farm
        /// </summary>
        InvalidFarm = 0x100,

        /// <summary>
        /// Invalid House
        /// </summary>
        InvalidHouse = 0x101,

        /// <summary>
        /// Invalid Batch
        /// </summary>
        InvalidBatch = 0x200,

        /// <summary>
        /// Invalid MoveIn
        /// </summary>
        InvalidMoveIn = 0x201,

        /// <summary>
        /// Invalid Move
        /// </summary>
        InvalidMove = 0x202,

        /// <summary>
        /// Invalid MoveOut
        /// </summary>
        InvalidMoveOut = 0x203,

        /// <summary>
        /// Invalid HouseEmpty
        /// </summary>
        InvalidHouseEmpty = 0x204,

        /// <summary>
        /// Invalid Campylobacter
        /// </summary>
        InvalidCampylobacter = 0x205,

        /// <summary>
        /// Invalid Vaccination
        /// </summary>
        InvalidVaccination = 0x206,

        /// <summary>
        /// Invalid Treatment
        /// </summary>
        InvalidTreatment = 0x207,

        /// <summary>
        /// Invalid SplitGender
        /// </summary>
        InvalidSplitGender = 0x208,

        /// <summary>
        /// Invalid DeadBird
        /// </summary>
        InvalidDeadBird = 0x209,

        /// <summary>
        /// Invalid Weight
        /// </summary>
        InvalidWeight = 0x20A,

        /// <summary>
        /// Invalid FeedConsumption
        /// </summary>
        InvalidFeedConsumption = 0x20B,

        /// <summary>
        /// Invalid WaterConsumption
        /// </summary>
        InvalidWaterConsumption = 0x20C,

        /// <summary>
        /// Invalid Humidity
        /// </summary>
        InvalidHumidity = 0x20D,

        /// <summary>
        /// Invalid Temperature
        /// </summary>
        InvalidTemperature = 0x20E,

        /// <summary>
        /// Invalid Reminder
        /// </summary>
        InvalidReminder = 0x20F,

		/// <summary>
		/// Codes from here on have no doc comment but still need a matching resource key per member
		/// name.
		/// </summary>
		BatchIsFinished = 0x210,
        /// <summary>
        /// Hex values continue the 0x2xx batch range without gaps; 0x210 is decimal 528.
        /// </summary>
        InvalidMoveTime = 0x211,
        InvalidNote = 0x212,
        InvalidGritFeeding = 0x213,
        InvalidMaintainLitterQuality = 0x214,

        /// <summary>
        /// Time ordering codes; a move-in must precede its moves and move-out.
        /// </summary>
        ActiveBatchExistsInLocation = 0x215,
        MoveInTimeGreaterThanMoveTime = 0x216,
        MoveInTimeGreaterThanMoveOutTime = 0x217,
        /// <summary>
        /// Raised when a new move-in overlaps the previous batch in the same location.
        /// </summary>
        MoveInTimeConflictWithLastBatch = 0x218,
        MoveOutTimeEarlierThanMoveInTime = 0x219,
        MoveOutTimeEarlierThanMoveTime = 0x21A,
        MoveTimeEarlierThanSourceLocationTime = 0x21B,
        /// <summary>
        /// A move needs a source location that still holds birds.
        /// </summary>
        MoveFromEmptyLocationIsNotAllowed = 0x21C,
        MoveTimeGreaterThanSubsequentMoveOutTime = 0x21D,
        MoveTimeGreaterThanSubsequentMoveTime = 0x21E,

        /// <summary>
        /// Measurements must not be dated before the batch started.
        /// </summary>
        DeadBirdTimeEarlierThanBatchStartTime = 0x21F,
        WeightTimeEarlierThanBatchStartTime = 0x220,
        FeedConsumptionTimeEarlierThanBatchStartTime = 0x221,
        TemperatureTimeEarlierThanBatchStartTime = 0x222,
        HumidityTimeEarlierThanBatchStartTime = 0x223,
        WaterConsumptionTimeEarlierThanBatchStartTime = 0x224,

        /// <summary>
        /// Hatched status is not allowed once the batch is split by gender.
        /// </summary>
        NotAllowAsHatchedAfterSplit = 0x225,
        LocationHasBeenOccupied = 0x226,

        MoveIsNotPossible = 0x227,
        /// <summary>
        /// House emptying records cannot be edited or deleted once created.
        /// </summary>
        EditHouseEmptyNotAllowed = 0x228,

        DeleteHouseEmptyNotAllowed = 0x229,

        /// <summary>
        /// Emptying twice in a row is rejected.
        /// </summary>
        CannotEmptyAnEmptiedLocation = 0x22A,

        /// <summary>
        /// Emptying must come after the move-in or move time.
        /// </summary>
        HouseEmptyTimeEarlierThanMoveInOrMoveTime = 0x22B
	}
}
