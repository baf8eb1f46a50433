/*
 * Brings the server's answer groups for one farm into the local database from the
 * "assessments/answergroups" resource. GetUpdatedData builds the farm request and hands
 * GetUpdatedDataAction the ToModel converter, a fetch lambda, a null, and a lambda that stores the
 * result. The base sorts the fetched models into deleted and updated lists, which are written
 * through AnswerGroupManager in one writable unit of work. ToApiModel converts the other way when
 * the base sends local answer groups.
 */
using System;
using System.Threading.Tasks;
using System.Threading;
using System.Collections.Generic;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Assessments.AnswerGroups;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Assessment.AnswerGroups;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using SQLite;
using MOB.Common.Http;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api;

namespace MILEZO.MOB.Data.Assessments.AnswerGroups {
    public class AnswerGroupApiManager: BaseResourceApiManager<AnswerGroup, AnswerGroupResponseData, AnswerGroupRequestData, GetFarmObjsParam> {
        #region Constructors

        public AnswerGroupApiManager(AnswerGroupApi api, AnswerGroupManager modelManager,
            IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier):
            base(api, modelManager, dbService, appSettings, dataChangedNotifier, "assessments/answergroups") {}

        #endregion

        #region methods

        /// <summary>
        /// The resource id and farm id given to the base are also used to track the sync; the token
        /// given here only reaches the HTTP call inside the fetch lambda.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(String farmId, CancellationToken ct) {
            GetFarmObjsParam apiParam = new GetFarmObjsParam {
                FarmId = farmId
            };

            return GetUpdatedDataAction(ResourceId, farmId, apiParam, ToModel,
                (config, param) => {
                    return mApi.Get(param, config, ct);
                }, null, (List<AnswerGroup> deletedModels, List<AnswerGroup> updatedModels, DatabaseUnitOfWork writableDb, ApiEventArgs<ResponseDataContainer<AnswerGroupResponseData>> apiResult) => {
                    // Deletions come before updates, and both are written on the unit of work the
                    // base provides, so the stored answer groups change as a single step.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                }
            );
        }
        #endregion

        #region parsing

        protected override AnswerGroup ToModel(AnswerGroupResponseData responseData) {
            return responseData.ToModel();
        }

        protected override AnswerGroupRequestData ToApiModel(AnswerGroup model) {
            return model.ToApiModel();
        }

        #endregion

        #region properties

        #endregion
    }
}
