/*
 * Contract for a house activity edit controller: a title, a write-permission flag, loading by id,
 * saving changes, deleting by id and cancelling pending requests.
 */
using System.Threading.Tasks;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Sync.Model.Table;

namespace MILEZO.MOB.Plugins.Houses.Core.Activities
{
    public interface IHouseActivityEditController<TObj>
        where TObj : class, IModel, new()
    {
        string Title { get; }

        bool HasWritePermission { get; }

        Task<MilezoEventArgs<ModelData<TObj>>> GetData(string id);

        Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<TObj> data);

        Task<MilezoEventArgs<MasterChangeInfo>> DeleteData(string id);

        void CancelAllRequests();
    }
}
