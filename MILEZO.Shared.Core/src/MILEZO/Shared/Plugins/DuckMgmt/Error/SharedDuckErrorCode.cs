/*
 * Duck error codes with explicit values in numbered groups: farm or house requirements 100–101,
 * farm and house 256–257, supplier and curve 500–501, batch, movements and catcher 512–517, and
 * event records 518–524. Notes and litter follow at 530–532 and timing conflicts at 534–562.
 */
namespace MILEZO.Shared.Plugins.DuckMgmt.Error
{
    public enum SharedDuckErrorCode
    {
        /* 1 */
        RequiredFarmOrHouse = 100,
        RequiredFarmOrHouseOrBatch = 101,

        /* 2 */
        InvalidFarm = 256,
        InvalidHouse = 257,

        // Batch error
        /* 3 */
        InvalidAnimalSupplier = 500,
        InvalidCurveProfile = 501,

        /* 4 */
        InvalidBatch = 512,
        InvalidMoveIn = 513,
        InvalidMove = 514,
        InvalidMoveOut = 515,
        InvalidHouseEmpty = 516,
        InvalidAnimalCatcher = 517,

        /* 5 */
        InvalidMoveGender = 518,
        InvalidVaccination = 518,
        InvalidTreatment = 519,
        InvalidDeadBird = 521,
        InvalidWeight = 522,
        InvalidFeedConsumption = 523,
        InvalidWaterConsumption = 524,

        /* 6 */
        InvalidNote = 530,
        InvalidMaintainLitterQuality = 532,

        /// <summary>
        /// Timing conflicts run in per-event blocks: move-in 534–536, move-out 537–540, move
        /// 541–545, location and move checks 552–553, and house empty 558–562.
        /// </summary>
        MoveInTimeEqualOrGreaterThanHouseEmptyTime = 534,
        MoveInOccursOnOrAfterMoveOrMoveOut = 535,
        MoveInTimeConflictWithLastBatch = 536,

        MoveOutFromEmptyLocation = 537,
        MoveOutOccursOnOrBeforeMoveInOrMove = 538,
        MoveOutOccursOnOrAfterHouseEmpty = 539,
        MoveOutTimeEarlierThanMoveInTime = 540,

        /// <summary>
        /// These numbers differ from the same names in SharedTurkeyErrorCode, so a value cannot be
        /// carried between the two enums by casting its number.
        /// </summary>
        MoveTimeEarlierThanSourceLocationTime = 541,
        MoveFromEmptyLocationIsNotAllowed = 542,
        MoveTimeEqualOrGreaterThanHouseEmptyTime = 543,
        MoveTimeGreaterThanSubsequentMoveOutTime = 544,
        MoveTimeGreaterThanSubsequentMoveTime = 545,

        LocationHasBeenOccupied = 552,
        MoveIsNotPossible = 553,

        DeletePreviousHouseEmptyNotAllowed = 558,
        MultipleHouseEmptyNotAllowed = 559,
        HouseEmptyTimeEarlierThanMoveInTime = 560,
        HouseEmptyTimeLaterThanNextMoveInTime = 561,
        HouseEmptyTimeEarlierThanMoveOutTime = 562
    }
}
