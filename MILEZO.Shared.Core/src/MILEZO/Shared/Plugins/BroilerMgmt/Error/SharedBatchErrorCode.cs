/*
 * Broiler batch error codes with explicit values, grouped by topic: farm and house 2–52, batch
 * setup 101–120, consumption 211–221, weight 252, dead birds 261–266, notes 271, campylobacter to
 * applying person 302–318, move-in 350–354, move-out 370–372, house empty 390–395 and reminders
 * 1001–1002.
 */
namespace MILEZO.Shared.Plugins.BroilerMgmt.Error
{
    public enum SharedBatchErrorCode
    {
        /// <summary>
        /// Each member sets its number explicitly, so reordering or inserting names changes no
        /// value, and C# accepts a repeated number silently, which would make two names equal.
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
        /// <summary>
        /// Move-in and house-empty conflicts follow their Invalid code at 350 and 390, while the
        /// move-out conflicts at 370–372 pair with InvalidMoveOut at 119.
        /// </summary>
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
    }
}
