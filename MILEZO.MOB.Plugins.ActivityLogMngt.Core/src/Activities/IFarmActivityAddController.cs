using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities
{
    /// <summary>
    ///     Controller for "Add new activity" UI screen.
    /// </summary>
    public interface IFarmActivityAddController<TObj> where TObj : class, IModel, new()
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
        ///     Get default/pre-filled form data.
        /// </summary>
        Task<MilezoEventArgs<ModelData<TObj>>> GetData(string locationId);

        /// <summary>
        ///     Add new activity.
        /// </summary>
        Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<TObj> data);

        /// <summary>
        ///     Cancel pending (slow) tasks.
        /// </summary>
        void CancelAllRequests();
    }
}
