/*
 * Production error codes with explicit values in bands of ten: general codes 0–4, farm, location
 * and silo 20–22, batch 40–41, move-in 50, move-out 60–63, move 70, house empty 80–83, dead
 * animals 90–91 and light settings 100–102.
 */
using System.Linq;

namespace MILEZO.Shared.Plugins.ProductionMgmt.Error
{
    public enum SharedProductionErrorCode
    {
        /// <summary>
        /// Unknown is 0, the enum's default, so an unset code reads as Unknown.
        /// </summary>
        Unknown = 0,
        PropertyEmpty = 1,
        BL_CallingFromNotDefined = 2, // BL is called from unknown source.
        IsReadOnly = 3,
        InvalidObjectId = 4,

        InvalidFarm = 20,

        InvalidLocation = 21,
        
        InvalidSilo = 22,

        InvalidBatch = 40,        
        DuplicateLocationFoundInBatch = 41,

        InvalidMoveIn = 50,        
        
        InvalidMoveOut = 60,
        MoveOutFromEmptyLocation = 61,
        MoveOutOccursOnOrBeforeMoveInOrMove = 62,
        MoveOutOccursOnOrAfterHouseEmpty = 63,

        InvalidMove = 70,


        InvalidHouseEmpty = 80,
        CannotEmptyAnEmptiedLocation = 81,
        HouseEmptyTimeEarlierThanMoveInOrMoveTime = 82,
        HouseEmptyOccursOnOrBeforeMoveOrMoveOut = 83,


        InvalidDeadAnimal = 90,
        DuplicateDeadAnimal = 91,        

        // From Setting
        InvalidLight = 100,        
        InvalidStartTime = 101,
        InvalidEndTime = 102,
    }
}
