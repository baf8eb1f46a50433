/*
 * Fetches access-right records from the server through AccessRightApi and hands them to the
 * base-class GetUpdatedDataAction. That call receives the "accessrights" resource id, an empty
 * second argument, a default GetObjsParam, the ToModel converter and a fetch delegate. ToModel
 * forwards each response item to the AccessRightResponseDataExtensions mapper.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.AccessRights;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.AccessRights
{
    /// <summary>
    /// アクセス権取得APIを使用するマネージャー
    /// </summary>
    public class AccessRightApiManager : BaseCommonApiManager<AccessRight, AccessRightResponseData>
    {
        private readonly AccessRightApi mApi;

        /// <summary>
        /// リソースID
        /// </summary>
        public string ResourceId { get; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="api">API</param>
        /// <param name="dbService">データベースサービス</param>
        /// <param name="appSettings">アプリ設定</param>
        /// <param name="dataChangedNotifier">データ変更通知</param>
        public AccessRightApiManager(AccessRightApi api, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(dbService, appSettings, dataChangedNotifier)
        {
            // Same string as the ResourceType set in AccessRightManager, so changing one without
            // the other gives the two managers different resource names.
            ResourceId = "accessrights";
            mApi = api;
        }

        /// <summary>
        /// サーバからデータを取得する
        /// </summary>
        /// <returns>サーバからデータ</returns>
        public Task<MilezoEventArgs> GetUpdatedData(CancellationToken ct)
        {
            var paramObj = new GetObjsParam();

            // The delegate takes (c, p) but calls mApi.Get(p, c, ct): the argument order is
            // swapped, and the ct captured from this method is appended.
            var ret = GetUpdatedDataAction(ResourceId, string.Empty, paramObj, ToModel, (c, p) => mApi.Get(p, c, ct));
            return ret;
        }

        /// <summary>
        /// 変換関数
        /// </summary>
        /// <param name="responseData">APIレスポンスデータ</param>
        /// <returns>DBデータ</returns>
        protected AccessRight ToModel(AccessRightResponseData responseData)
        {
            return responseData.ToModel();
        }
    }
}
