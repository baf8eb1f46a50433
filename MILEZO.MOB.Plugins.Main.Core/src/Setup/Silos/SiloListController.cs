/*
 * Lists the silos of the selected farm for a setup screen and writes back the user's edits and
 * deletions. GetData reads silos and their locations in one readable unit of work. It builds a
 * SiloListData whose editable Silo objects and display models share one order. The screen can
 * snapshot that data with GetDataCopy and move rows with ReorderData, which marks changed
 * priorities on the CrudObjData. It then hands that CrudObjData to SetData, which applies updates
 * and deletes in one writable unit of work and commits once. CheckAddSilo gates adding a silo
 * against a per-farm limit.
 */
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.Data.Silos.Property;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Common;
using MILEZO.MOB.Common.Priority;
using MILEZO.MOB.Plugins.Main.Core.Error;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.Shared.Plugins.Main.Error;
using System.Threading;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Plugins.Main.Core.Setup.Silos
{
    public class SiloListController : CoreController
    {
        private readonly IDatabaseService mDbService;
        private readonly IMilezoAppService mAppService;

        private readonly SiloManager mSiloManager;
        private readonly SiloLocationManager mSiloLocationManager;
        private readonly MainErrorHelper mErrorHelper;

        public string Title { get => MainStrings.SiloList_Title; }

        public bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO);

        #region Constructors

        public SiloListController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, IMilezoAppService appService,
            SiloManager siloManager, SiloLocationManager siloLocationManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mAppService = appService;
            mSiloManager = siloManager;
            mSiloLocationManager = siloLocationManager;
            mErrorHelper = new MainErrorHelper();
        }

        #endregion

        public Task<MilezoEventArgs<SiloListData>> GetData()
        {
            return PerformTask<MilezoEventArgs<SiloListData>>(nameof(SiloListController) + "." + nameof(GetData), ct =>
            {
                using (DatabaseUnitOfWork uow = mDbService.CreateReadable())
                {
                    // Priority sorts first, and Name and then CreatedTime break ties so that equal
                    // priorities still come out in a repeatable order. This order becomes the
                    // positions that ReorderData later moves by index.
                    List<Silo> silos = mSiloManager.GetDataQueryBySelectedFarm(uow)
                                                    .OrderBy(x => x.Priority)
                                                    .ThenBy(x => x.Name)
                                                    .ThenBy(x => x.CreatedTime)
                                                    .ToList();
                    // All of the farm's locations are loaded once, so each silo's connection count
                    // below is counted in memory rather than queried per silo.
                    List<SiloLocation> locations = mSiloLocationManager.GetDataQueryBySelectedFarm(uow).ToList();

                    SiloListData data = new SiloListData();

                    data.CrudObjDatas.Objects.AddRange(silos);
                    // One NameProperty is reused for every silo. Pointing Obj at the next silo and
                    // calling Initialize again before GetDisplay yields that silo's display name.
                    NameProperty silo_name_property = new NameProperty();
                    foreach (Silo silo in silos)
                    {
                        silo_name_property.Obj = silo;
                        silo_name_property.Initialize();
                        int count = locations.Count(i => i.SiloId == silo.Id);

                        // IsBFNIntegrated is true only when DeviceId is neither null nor empty.
                        // For example, a silo with two matching locations gets the Connections
                        // string formatted with 2.
                        SiloListSiloModel model = new SiloListSiloModel
                        {
                            Id = silo.Id,
                            Name = silo_name_property.GetDisplay(),
                            ConnectionCount = string.Format(MainStrings.SiloList_Connections, count),
                            IsBFNIntegrated = (silo.DeviceId != null && !silo.DeviceId.Equals(string.Empty)),
                        };
                        data.Models.Add(model);
                    }
                    return PackageTaskResult(data);
                }
            });
        }

        public Task<MilezoEventArgs<List<MasterChangeInfo>>> SetData(CrudObjData<Silo> data)
        {
            return PerformTask(nameof(SiloListController) + "." + nameof(SetData), (CancellationToken ct) =>
            {
                List<MasterChangeInfo> changeList = new List<MasterChangeInfo>();

                using (DatabaseUnitOfWork uow = mDbService.CreateWritable(true))
                {
                    // Fetch everything that requires table modification before processing
                    List<SiloLocation> locations = mSiloLocationManager.GetDataQueryBySelectedFarm(uow).ToList();

                    // Only Update and Delete are acted on; any other status falls through the
                    // switch and changes nothing.
                    foreach (KeyValuePair<string, ObjStatus> objStatus in data.ObjStatus)
                    {
                        switch (objStatus.Value.Status)
                        {
                            case ObjStatus.CrudStatus.Update:
                                {
                                    // The key is the silo id, and the edited silo is looked up in
                                    // data.Objects. Only properties whose metadata id is in
                                    // DirtyIdList are passed on, so unchanged fields are not
                                    // written.
                                    Silo silo = data.Objects.Find(p => p.Id == objStatus.Key);
                                    List<IObjProperty> edited_properties = mSiloManager.GetPropertyListAndInit(silo)
                                                                                        .Where(p => objStatus.Value.DirtyIdList
                                                                                                    .Contains(p.Metadata.Id))
                                                                                        .ToList();
                                    changeList.Add(mSiloManager.UpdateBySelectedFarm(uow, silo.Id, edited_properties));
                                }
                                break;

                            case ObjStatus.CrudStatus.Delete:
                                {
                                    changeList.Add(mSiloManager.DeleteBySelectedFarm(uow, objStatus.Key));

                                    // Delete also their child silo locations
                                    List<SiloLocation> childs = locations
                                        .Where(p => p.SiloId == objStatus.Key).ToList();
                                    List<String> child_ids = childs.Select(i => i.Id).ToList();
                                    // Dropping them from the preloaded list keeps it in step with
                                    // the deletions made in this unit of work.
                                    locations.RemoveAll(i => i.SiloId == objStatus.Key);
                                    changeList.AddRange(mSiloLocationManager.DeleteBySelectedFarm(uow, child_ids));
                                }
                                break;
                        }
                    }

                    // Commit runs once after every status is processed, so all changes of one call
                    // share this unit of work. An exception before this line skips the commit.
                    uow.Commit();

                    return PackageTaskResult(changeList);
                }
            });
        }

        public MilezoEventArgs CheckAddSilo(int currentSiloCount)
        {
            // A count equal to the limit already blocks adding, since one more silo would exceed
            // it. An empty MilezoEventArgs means adding is allowed.
            if (currentSiloCount >= AppConstants.MAX_SILOS_PER_FARM)
            {
                MobErrorInfo error_info = mErrorHelper.GetMobErrorInfo(SharedMainErrorCode.ExceedMaxSilo, MobErrorType.Warning);
                return new MilezoEventArgs(error_info);
            }
            return new MilezoEventArgs();
        }

        /// <summary>
        /// Builds an independent copy through the Silo and SiloListSiloModel copy constructors, so
        /// edits to the copy leave oriData's objects untouched. Only Objects and Models are carried
        /// over into fresh containers.
        /// </summary>
        public SiloListData GetDataCopy(SiloListData oriData)
        {
            SiloListData data = new SiloListData();

            foreach (Silo silo in oriData.CrudObjDatas.Objects)
            {
                Silo silo_copy = new Silo(silo);
                data.CrudObjDatas.Objects.Add(silo_copy);
            }

            foreach (SiloListSiloModel silo_model in oriData.Models)
            {
                SiloListSiloModel silo_model_copy = new SiloListSiloModel(silo_model);
                data.Models.Add(silo_model_copy);
            }
            return data;
        }

        public void ReorderData(CrudObjData<Silo> data, int source, int destination)
        {
            if (source == destination)
            {
                // No changes
                return;
            }

            // Only the upper bound is checked: an index equal to Count or beyond is ignored.
            if (data.Objects.Count <= source || data.Objects.Count <= destination)
            {
                // Invalid data
                return;
            }

            Silo silo = data.Objects[source];
            // Inserting first shifts later items, so each index is chosen to account for that.
            // Moving 1 to 3 in [A,B,C,D] inserts B at 4, giving [A,B,C,D,B], then removes at 1,
            // giving [A,C,D,B]. Moving 3 to 1 inserts D at 1, giving [A,D,B,C,D], then removes at
            // 4, giving [A,D,B,C].
            int silo_to_remove_index = destination > source ? source : (source + 1);
            int silo_to_add_index = source > destination ? destination : (destination + 1);
            data.Objects.Insert(silo_to_add_index, silo);
            data.Objects.RemoveAt(silo_to_remove_index);

            // Each silo the helper returns is passed to data.Update with the priority metadata id.
            // SetData's update path matches that id against DirtyIdList, so the new priority is
            // written.
            foreach (Silo obj in PrioritySortingHelper<Silo>.ReorderPriorityAt(data.Objects, destination))
            {
                data.Update(obj, PriorityProperty.METADATA_ID);
            }
        }
    }
}
