/*
 * Provides a generic base for managers of one remote resource, with one method each for get-by-id,
 * create, update and delete. Each of these converts between local models and API request or
 * response types and hands a request lambda to the matching action of the common base manager. The
 * base action supplies the request config to the lambda, and for Delete also a request parameter,
 * and it converts responses with ToModel. Subclasses supply ResourceId, the API client, an
 * optional local-changes model manager and the two conversions.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Data;
using MOB.Common.DB;
using MOB.Common.Http;

namespace MILEZO.MOB.Data {
    /// <summary>
    /// TModel must be a class with a parameterless constructor that implements the model interface,
    /// and TResponseData must derive from BaseResponseDto.
    /// </summary>
    public abstract class BaseResourceApiManager< TModel, TResponseData, TRequestData, TGetObjsParam > : BaseCommonApiManager< TModel, TResponseData >
            where TModel : class, Model.IModel, new()
            where TResponseData : BaseResponseDto
            where TGetObjsParam : GetObjsParam {
        /// <summary>
        /// Passed unchanged as the first argument of every action call, so it tags each request
        /// with its resource.
        /// </summary>
        public string ResourceId { get; }

        // ----

        protected readonly BaseResourcesApi< TResponseData, TRequestData, TGetObjsParam > mApi;
        /// <summary>
        /// The constructor does not check this for null. GetById accepts a null manager and then
        /// skips the local update.
        /// </summary>
        protected readonly BaseLocalChangesModelManager< TModel > mModelManager;

        // ---------------------------------------------------------------------

        protected BaseResourceApiManager( BaseResourcesApi< TResponseData, TRequestData, TGetObjsParam > api
                                        , BaseLocalChangesModelManager< TModel > modelManager
                                        , IDatabaseService dbService
                                        , ApplicationSettings appSettings
                                        , IDataChangedNotifier dataChangedNotifier
                                        , string resourceId)
                : base( dbService, appSettings, dataChangedNotifier ) {
            this.ResourceId = resourceId;
            this.mApi = api;
            this.mModelManager = modelManager;
        }

        // ---------------------------------------------------------------------

        public virtual Task< MilezoEventArgs< TModel > > GetById( string id
                                                             , CancellationToken ct ) {
            // The id is captured by both lambdas, so the API call and the update after the
            // database write refer to the same record.
            return this.GetByIdAction( this.ResourceId
                                     , id
                                     , ToModel
                                     , ( config ) => mApi.GetById( id, config, ct )
                                     , afterDbAction: ( TModel model, DatabaseUnitOfWork writableDb, ApiEventArgs< TResponseData > apiResult ) => {
                                           if ( this.mModelManager != null ) {
                                               this.mModelManager.UpdateLocalData( writableDb, id );
                                           }
                                       }
            );
        }

        public virtual Task< MilezoEventArgs< TModel > > Post( TModel reqData
                                                          , CancellationToken ct ) {
            // The request model is built before PostAction is called, so an exception from
            // ToApiModel reaches the caller directly rather than through the returned task.
            TRequestData apiModel = ToApiModel( reqData );
            return this.PostAction( this.ResourceId
                                  , ToModel
                                  , ( config ) => mApi.Post( apiModel, config, ct )
            );
        }

        public virtual Task< MilezoEventArgs< TModel > > Put( string id
                                                         , TModel reqData
                                                         , CancellationToken ct ) {
            TRequestData apiModel = ToApiModel( reqData );
            return this.PutAction( this.ResourceId
                                 , ToModel
                                 , ( config ) => mApi.Put( id, apiModel, config, ct )
            );
        }

        public virtual Task< MilezoEventArgs< TModel > > Delete( string id
                                                            , long? modifiedTime
                                                            , CancellationToken ct ) {
            // Unlike GetById, this requests no local-data update; DeleteAction supplies both
            // config and reqParam to the lambda.
            return this.DeleteAction( this.ResourceId
                                    , id
                                    , modifiedTime
                                    , ( config, reqParam ) => this.mApi.Delete( id, reqParam, config, ct ) );
        }

        // ---------------------------------------------------------------------
        //  Protected Methods
        // ---------------------------------------------------------------------

        protected abstract TModel ToModel( TResponseData responseData );

        /// <summary>
        /// Counterpart of ToModel, used by Post and Put to build the request data from a local
        /// model.
        /// </summary>
        protected abstract TRequestData ToApiModel( TModel model );
    }
}
