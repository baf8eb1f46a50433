/*
 * Error codes start at 0, so default(ProductionsErrorCode) is InvalidProductionStateError; None is
 * -1, which keeps it outside that range.
 */
using MILEZO.MOB.Plugins.Productions.Core.Resources;


namespace MILEZO.MOB.Plugins.Productions.Core.Errors
{
    public enum ProductionsErrorCode
    {
        InvalidProductionStateError = 0x00,
        MoveTargetLocationNotEmptyError = 0x01,
        DateTimeEarlierThanMoveInError = 0x02,
        DateTimeEarlierThanMoveError = 0x03,
        InvalidDeadBirdCount = 0x04,
        InvalidEggCountCount = 0x05,
        None = -1,
    }
}
