/*
 * Report error codes 1 to 3; the enum's default value 0 has no name.
 */
namespace MILEZO.Shared.Plugins.Report
{
    public enum SharedReportErrorCode
    {
        InvalidObjectId = 1,
        InvalidToken = 2,
        InvalidUser = 3
    }
}
