/*
 * Core error codes: the first eight run from 0 to 7, and the null-object code stands apart at
 * 1000.
 */
namespace MILEZO.MOB.Core.Error
{
  public enum CoreErrorCode
  {
    DataLoadingUserUnverified = 000,
    DataLoadingUserNotFound = 1,
    DataLoadingConnectionStateNotContinue = 2,
    DemoDataLoadingConnectionStateFailed = 3,
    CannotLoadDemoData = 4,
    JsonFileReadError = 5,
    SQL_INSERT_ERROR = 6,
    ExceptionGeneral = 7,
    NullObjectExceptionError = 1000
  }
}
