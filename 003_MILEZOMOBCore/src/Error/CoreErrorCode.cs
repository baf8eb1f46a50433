namespace MILEZO.MOB.Core.Error
{
  /// <summary>
  /// Errors from the core connection and data-loading flow.
  /// </summary>
  public enum CoreErrorCode
  {
    DataLoadingUserUnverified = 000,
    DataLoadingUserNotFound = 1,
    DataLoadingConnectionStateNotContinue = 2,
    DemoDataLoadingConnectionStateFailed = 3,
    NullObjectExceptionError = 1000
  }
}
