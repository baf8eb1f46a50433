/*
 * Turkey error codes with explicit values in numbered groups: farm or house requirements 100–101,
 * farm and house 256–257, supplier, curve and catcher 500–502, batch and movements 512–516, and
 * event records 517–525. Note, grit and litter follow at 530–532 and timing conflicts at 534–566.
 */
namespace MILEZO.Shared.Plugins.TurkeyMgmt.Error
{
    public enum SharedTurkeyErrorCode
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
        InvalidAnimalCatcher = 502,
            
        /* 4 */
        InvalidBatch = 512,
        InvalidMoveIn = 513,
        InvalidMove = 514,
        InvalidMoveOut = 515,
        InvalidHouseEmpty = 516,

        /* 5 */
        InvalidCampylobacter = 517,
        InvalidVaccination = 518,
        InvalidTreatment = 519,
        InvalidSplitGender = 520,
        InvalidDeadBird = 521,        
        InvalidWeight = 522,
        InvalidFeedConsumption = 523,
        InvalidWaterConsumption = 524,       

        InvalidMoveGender = 525,

        /* 6 */
        InvalidNote = 530,
        InvalidGritFeeding = 531,
        InvalidMaintainLitterQuality = 532,

        MoveInTimeEqualOrGreaterThanHouseEmptyTime = 534,
        MoveInOccursOnOrAfterMoveOrMoveOut = 535,
        MoveInTimeConflictWithLastBatch = 536,

        MoveOutFromEmptyLocation = 537,
        MoveOutOccursOnOrBeforeMoveInOrMove = 538,
        MoveOutOccursOnOrAfterHouseEmpty = 539,
        
        /// <summary>
        /// Move timing codes run 540–544, with MoveOutTimeEarlierThanMoveInTime at 545, while
        /// SharedDuckErrorCode gives the same names other numbers, so values cannot be mapped
        /// between the two by number.
        /// </summary>
        MoveTimeEarlierThanSourceLocationTime = 540,
        MoveFromEmptyLocationIsNotAllowed = 541,
        MoveTimeEqualOrGreaterThanHouseEmptyTime = 542,
        MoveTimeGreaterThanSubsequentMoveOutTime = 543,
        MoveTimeGreaterThanSubsequentMoveTime = 544,
        MoveOutTimeEarlierThanMoveInTime = 545,

        LocationHasBeenOccupied = 552,
        MoveIsNotPossible = 553,

        /// <summary>
        /// House empty codes 558–564 and split gender codes 565–566 close the enum; 560 here is
        /// HouseEmptyTimeEarlierThanBatchTime, but a different name in the duck codes.
        /// </summary>
        DeletePreviousHouseEmptyNotAllowed = 558,
        MultipleHouseEmptyNotAllowed = 559,
        HouseEmptyTimeEarlierThanBatchTime = 560,
        HouseEmptyOccursOnOrBeforeMoveOrMoveOut = 561,
        HouseEmptyOccursOnOrAfterNextBatchMoveIn = 562,
        CannotEmptyAnEmptiedLocation = 563,
        HouseEmptyTimeEarlierThanMoveInOrMoveTime = 564,

        SplitGenderOccursOnOrBeforeMoveIn = 565,
        SplitGenderOccursOnOrAfterHouseEmpty = 566,
    }
}
