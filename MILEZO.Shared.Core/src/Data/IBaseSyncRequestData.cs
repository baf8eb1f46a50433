/*
 * Adds nullable long Ctime and Mtime to IBaseRequestData, so either may be absent (null).
 */
namespace MILEZO.Shared.Core.Data
{
    public interface IBaseSyncRequestData : IBaseRequestData
    {
        long? Ctime { get; set; }
        long? Mtime { get; set; }
    }
}
