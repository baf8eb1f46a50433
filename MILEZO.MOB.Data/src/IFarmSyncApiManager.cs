using MILEZO.MOB.Api;
using MILEZO.MOB.Data.Error;
using MILEZO.MOB.Data.Sync;
using MOB.Common.Error;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data
{
    /// <summary>
    /// Use to download data with specific farm
    /// </summary>
    public interface IFarmSyncApiManager
    {
        /// <summary>
        /// Returns a task of event args for the given farm; cancellation goes through ct.
        /// </summary>
        Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct);
    }
}
