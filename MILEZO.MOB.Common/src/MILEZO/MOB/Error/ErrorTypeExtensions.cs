/*
 * Maps error types between the shared and mobile enums in both directions. Validation and
 * Cancelled map to their namesakes, while Error and any other value become Error. An unknown value
 * therefore never throws, and a round trip keeps the three known values.
 */
using MOB.Common.Error;

namespace MILEZO.MOB.Error
{
    public static class ErrorTypeExtensions
    {
        public static MobErrorType ToMobModel(this MILEZO.Shared.Core.Error.ErrorType type)
        {
            switch (type)
            {
                case MILEZO.Shared.Core.Error.ErrorType.Validation:
                    return MobErrorType.Validation;
                case MILEZO.Shared.Core.Error.ErrorType.Cancelled:
                    return MobErrorType.Cancelled;
                case MILEZO.Shared.Core.Error.ErrorType.Error:
                default:
                    return MobErrorType.Error;
            }
        }

        public static MILEZO.Shared.Core.Error.ErrorType ToSharedModel(this MobErrorType type)
        {
            switch (type)
            {
                case MobErrorType.Validation:
                    return MILEZO.Shared.Core.Error.ErrorType.Validation;
                case MobErrorType.Cancelled:
                    return MILEZO.Shared.Core.Error.ErrorType.Cancelled;
                case MobErrorType.Error:
                default:
                    return MILEZO.Shared.Core.Error.ErrorType.Error;
            }
        }
    }
}
