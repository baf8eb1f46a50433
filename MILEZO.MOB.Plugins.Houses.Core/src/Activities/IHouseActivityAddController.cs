/*
 * Contract for a house activity add controller: a title, a write-permission flag, loading a new
 * model for a location id, saving it and cancelling pending requests.
 */
using System.Threading.Tasks;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Sync.Model.Table;

namespace MILEZO.MOB.Plugins.Houses.Core.Activities
{
    public interface IHouseActivityAddController<TObj>
        where TObj : class, IModel, new()
    {
        string Title { get; }

        bool HasWritePermission { get; }

        Task<MilezoEventArgs<ModelData<TObj>>> GetData(string locationId);

        Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<TObj> data);

        void CancelAllRequests();
    }
}
