using System.Collections.Generic;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Sync.Model.Table;

namespace MILEZO.MOB.Plugins.MasterData.Core
{
    /// <summary>
    /// Contract shared by all master-data screens: overview, detail lifecycle, permissions and
    /// saving view state across restarts.
    /// </summary>
    public interface IMasterDataController : MILEZO.MOB.Core.ResourcesData.Controllers.Selection.IObjectSelectionController
    {
        string Title { get; }

        /// <summary>
        /// When false, detail properties are shown read-only.
        /// </summary>
        bool CanUpdate { get; }

        bool CanDelete { get; }

        /// <summary>
        /// Additional properties for filtering and filter the object selection by specific values. Dependent 
        /// filtering (i.e. component filter by feed supplier) might be setable after the property has been constructed.
        /// Thus, assigning the filter value once upon construction of properties (i.e. in constructors), is not 
        /// sufficient! The filter key/value will be inspected anew for each requests of object selection.
        /// </summary>
        /// <value>The property extras.</value>
        Dictionary<string,object> PropertyExtras { get; set; }

        //Overview
        Task<MilezoEventArgs<List<MasterDataOverviewData>>> GetOverviewData();

        //Data Lifecycle
        Task<MilezoEventArgs<ModelData>> GetDetailData(string id);

        Task<MilezoEventArgs<MasterChangeInfo>> CreateData(ModelData data);

        Task<MilezoEventArgs<MasterChangeInfo>> UpdateData(ModelData data);

        Task<MilezoEventArgs<MasterChangeInfo>> DeleteData(string id);
        
        /// <summary>
        /// Overview list and detail data each have their own save and restore pair; a string saved
        /// by one must be restored by the matching overload.
        /// </summary>
        string SaveInstanceState(List<MasterDataOverviewData> data);
        
        void RestoreInstanceState(string value, out List<MasterDataOverviewData> data);
        
        string SaveInstanceState(ModelData data);
        
        void RestoreInstanceState(string value, out ModelData data);
    }
}
