/*
 * Commercial layer error codes that repeat every name and number of SharedBatchErrorCode, then add
 * egg count codes 1003–1005 after the reminder codes.
 */
namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Error
{
    public enum SharedLayerErrorCode
    {
        /// <summary>
        /// Values are explicit, so reordering members changes no number; C# would accept a repeated
        /// number silently, leaving two names equal.
        /// </summary>
        FarmNotFoundOrPermissionNotGranted = 2,
        RequiredFarmOrHouse = 3,
        RequiredFarmOrHouseOrBatch = 5,
        InvalidHouse = 6,
        InvalidSilo = 52,

        // Batch error

        InvalidBatch = 101,
        InvalidBreed = 107,
        InvalidAnimalSupplier = 108,
        InvalidCurveProfile = 109,
        /// <summary>
        /// InvalidMoveOut sits at 119 in the batch band, while the move-out timing conflicts live
        /// at 370–372 with no Invalid code of their own.
        /// </summary>
        InvalidMoveOut = 119,
        InvalidAnimalCatcher = 120,

        // Water consumption
        InvalidWaterCon = 211,

        // Feed consumption
        InvalidFeedCon = 221,

        // Weight
        InvalidWeight = 252,

        // Dead bird
        InvalidDeadBird = 261,
        DeadBirdTimeEarlierThanBatchStartTime = 265,
        DeadBirdTimeLaterThanBatchEndTime = 266,

        // Note
        InvalidNote = 271,

        // Campylobacter
        InvalidCampylobacter = 302,

        // Vaccination
        InvalidVaccination = 304,

        // Treatment
        InvalidTreatment = 307,

        //Vaccine
        InvalidVaccine = 311,

        //Medicament
        InvalidMedicament = 312,

        InvalidVeterinarian = 317,

        InvalidApplyingPerson = 318,

        // MoveIn
        InvalidMoveIn = 350,
        MoveInTimeConflictWithLastBatch = 351,
        MoveInTimeEqualOrGreaterThanHouseEmptyTime = 352,
        MoveInTimeOccursOnOrAfterNextBatchMoveIn = 353,
        LocationHasBeenOccupied = 354,

        // MoveOut
        MoveOutTimeEarlierThanMoveInTime = 370,
        MoveOutTimeLaterThanHouseEmptyTime = 371,
        CreateMoveOutNotAllowed = 372,

        // HouseEmpty
        InvalidHouseEmpty = 390,
        DeletePreviousHouseEmptyNotAllowed = 391,
        MultipleHouseEmptyNotAllowed = 392,
        HouseEmptyTimeEarlierThanMoveInTime = 393,
        HouseEmptyTimeLaterThanNextMoveInTime = 394,
        HouseEmptyTimeEarlierThanMoveOutTime = 395,

        //Batch Reminders
        InvalidBatchReminder = 1001,
        DuplicateBatchReminder = 1002,
        /// <summary>
        /// Egg count codes extend the reminder band rather than opening a new one; 1004 and 1005
        /// parallel the dead bird time checks 265 and 266.
        /// </summary>
        InvalidEggCount = 1003,
        EggCountTimeEarlierThanBatchStartTime = 1004,
        EggCountTimeLaterThanBatchEndTime = 1005,
    }
}
