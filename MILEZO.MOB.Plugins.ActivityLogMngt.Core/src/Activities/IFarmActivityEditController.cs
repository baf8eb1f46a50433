using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities
{
    /// <summary>
    ///     Controller for "View & edit activity" UI screen.
    /// </summary>
    public interface IFarmActivityEditController<TObj> where TObj : class, IModel, new()
    {
        /// <summary>
        ///     Screen title.
        /// </summary>
        string Title { get; }

        /// <summary>
        ///     Has permission to write data.
        /// </summary>
        bool HasWritePermission { get; }

        /// <summary>
        ///     Get selected activity's data.
        /// </summary>
        Task<MilezoEventArgs<ModelData<TObj>>> GetData(string id);

        /// <summary>
        ///     Update activity details.
        /// </summary>
        Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<TObj> data);

        /// <summary>
        ///     Delete an activity.
        /// </summary>
        Task<MilezoEventArgs<MasterChangeInfo>> DeleteData(string id);

        /// <summary>
        ///     Cancel pending (slow) tasks.
        /// </summary>
        void CancelAllRequests();
    }
}
