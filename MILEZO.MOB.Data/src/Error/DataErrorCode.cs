/*
 * Error codes for data operations, grouped by range: API actions start at 0, field validation at
 * 200 and sync at 900.
 */
using MOB.Common.Error;

namespace MILEZO.MOB.Data.Error
{
    public enum DataErrorCode
    {
        ApiProcessDataListError = 0,
        ApiProcessDataError = 1,
        ApiGetUpdatedDataActionError = 2,
        ApiGetByIdActionError = 3,
        ApiPostActionError = 4,
        ApiPutActionError = 5,
        ApiDeleteActionError = 6,
        RequiredField = 200,
        /// <summary>
        /// Members without a value follow on from the last one: PropertyOutOfRange is 201,
        /// PropertyInvalid is 202 and PropertyExceedMaxLength is 203. In the same way,
        /// SyncUnexpectedError is 901.
        /// </summary>
        PropertyOutOfRange,
        PropertyInvalid,
        PropertyExceedMaxLength,
        SyncControllerNotFound = 900,
        SyncUnexpectedError,
    }
}
