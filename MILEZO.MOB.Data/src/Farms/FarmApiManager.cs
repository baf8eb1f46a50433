/*
 * Fetches farms from the server and keeps the local farm tables and the selected-farm settings in
 * step with them. GetUpdatedData passes the base update routine a farm query for one organization
 * and a callback that deletes, then upserts, the returned farms. GetById loads one farm through
 * the base class and refreshes its local row. Both paths then copy the selected farm's timezone
 * and country into the application settings, using the same writable database unit, when that farm
 * is among the results.
 */
using MILEZO.MOB.Api.Farm.Farms;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.Http;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Farms
{
    public class FarmApiManager : BaseResourceApiManager<Farm, FarmResponseData, FarmRequestData, FarmGetObjsParam>
    {
        public FarmApiManager(FarmApi api, ApplicationSettings appSettings, FarmManager modelManager, IDatabaseService dbService, IDataChangedNotifier dataChangedNotifier) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "farms")
        {
            mAppSettings = appSettings;
        }

        public async Task<MilezoEventArgs> GetUpdatedData(string orgId, CancellationToken ct)
        {
            FarmGetObjsParam getObjsParam = new FarmGetObjsParam { OrgId = orgId };
            return await GetUpdatedDataAction(ResourceId, orgId, getObjsParam, ToModel, (config, param) => mApi.Get(param, config, ct), null, (deletedModels, updatedModels, writableDb, apiResult) =>
            {
                // Deletions are applied before updates, and both go through the farm manager on
                // the unit of work that the base routine supplies.
                mModelManager.DeleteLocalData(writableDb, deletedModels);
                mModelManager.UpdateLocalData(writableDb, updatedModels);

                // Only the currently selected farm's settings are refreshed; if that farm is not
                // in this batch, the settings stay as they were.
                Farm farm = updatedModels.FirstOrDefault(f => f.Id.ToString() == mAppSettings.SelectedFarm);
                if (farm != null)
                {
                    UpdateSelectedFarmTimezone(writableDb, farm);
                    UpdateSelectedFarmCountry(writableDb, farm);
                }
            });
        }

        public override async Task<MilezoEventArgs<Farm>> GetById(string id, CancellationToken ct)
        {
            MilezoEventArgs<Farm> farmEventArgs = await base.GetById(id, ct);
            // All three writes share one writable unit and are committed together by the single
            // Commit call.
            using (DatabaseUnitOfWork writableDb = mDbService.CreateWritable(true))
            {
                mModelManager.UpdateLocalData(writableDb, id);
                // Data may be null, and both helpers skip a null farm.
                UpdateSelectedFarmTimezone(writableDb, farmEventArgs.Data);
                UpdateSelectedFarmCountry(writableDb, farmEventArgs.Data);
                writableDb.Commit();
            }

            return farmEventArgs;
        }

        private void UpdateSelectedFarmTimezone(DatabaseUnitOfWork writableDb, Farm farm)
        {
            // Settings change only for the selected farm; any other farm, or null, leaves them
            // untouched and writes nothing.
            if (farm != null && farm.Id == mAppSettings.SelectedFarm)
            {
                mAppSettings.SelectedFarmTimezoneId = farm.TimezoneId;
                mAppSettings.Update(writableDb.Db);
            }
        }

        private void UpdateSelectedFarmCountry(DatabaseUnitOfWork writableDb, Farm farm)
        {
            if (farm != null && farm.Id == mAppSettings.SelectedFarm)
            {
                mAppSettings.SelectedFarmCountryId = farm.Country;
                mAppSettings.Update(writableDb.Db);
            }
        }

        protected override Farm ToModel(FarmResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override FarmRequestData ToApiModel(Farm model)
        {
            return model.ToApiModel();
        }
    }
}
