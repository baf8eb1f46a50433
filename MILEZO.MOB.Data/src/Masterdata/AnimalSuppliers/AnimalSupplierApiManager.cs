/*
 * Connects the animal supplier web API to local storage through the generic resource API manager,
 * under the resource id "masterdata/animalsuppliers". GetUpdatedData builds a request for one farm
 * and hands the base method two delegates: one fetches through the API with the HTTP config it is
 * given, and one writes the received deletions and updates into the writable database. The two
 * overrides pass model conversion on to the extension methods beside this class.
 */
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.Http;
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Masterdata.AnimalSuppliers;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Masterdata.AnimalSuppliers
{
    public class AnimalSupplierApiManager : BaseResourceApiManager<AnimalSupplier, AnimalSupplierResponseData, AnimalSupplierRequestData, GetFarmObjsParam>
	{
		public AnimalSupplierApiManager(AnimalSupplierApi api, AnimalSupplierManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier)
			: base(api, modelManager, dbService, appSettings, dataChangedNotifier, "masterdata/animalsuppliers")
		{
		}

		public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
		{
			// The farm id goes both into the request parameter and, separately, into
			// GetUpdatedDataAction, so the two must name the same farm.
			var requestParam = new GetObsFarmObjsParam();
			requestParam.FarmId = farmId;

			return GetUpdatedDataAction(ResourceId, farmId, requestParam, ToModel,
				async (HttpConfig config, GetObsFarmObjsParam param) =>
				{
					// The cancellation token comes from the caller of GetUpdatedData, not from the
					// base class, so cancelling it stops the HTTP call.
					return await mApi.Get(param, config, ct);
				},
				null,
			(List<AnimalSupplier> deletedModels, List<AnimalSupplier> updatedModels, DatabaseUnitOfWork writableDb, ApiEventArgs<ResponseDataContainer<AnimalSupplierResponseData>> apiResult) =>
			{
				// Deletions are applied before updates, both on the same unit of work the base
				// class supplies, so both changes land in one write.
				mModelManager.DeleteLocalData(writableDb, deletedModels);
				mModelManager.UpdateLocalData(writableDb, updatedModels);
			}
			);
		}

		protected override AnimalSupplier ToModel(AnimalSupplierResponseData responseData)
		{
			return responseData.ToModel();
		}

		protected override AnimalSupplierRequestData ToApiModel(AnimalSupplier model)
		{
			return model.ToApiModel();
		}


	}

}
