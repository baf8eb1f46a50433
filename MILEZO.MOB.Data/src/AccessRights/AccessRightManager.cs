/*
 * Local data manager for access rights. The constructor pins both plugin types to "MainCore" and
 * the resource type to "accessrights", and GetPropertyList describes an AccessRight record as
 * seven properties. The injected time-zone helper and logged-in organization-user manager are kept
 * only to build those properties.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.AccessRights.Property;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.AccessRights
{
    /// <summary>
    /// アクセス権を操作するためのクラス
    /// </summary>
    public class AccessRightManager : BaseModelManager<AccessRight>
    {
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        private readonly OrganizationUserMeManager mOrgUserMeManager;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dataSyncService">データ同期サービス</param>
        /// <param name="dbService">DBアクセスサービス</param>
        /// <param name="farmTimeZoneHelper">農場タイムゾーン取得ヘルパー</param>
        /// <param name="orgUserMeManager">ログイン組織ユーザーマネージャ</param>
        public AccessRightManager(ISyncService dataSyncService,
            IDatabaseService dbService,
            FarmTimeZoneHelper farmTimeZoneHelper,
            OrganizationUserMeManager orgUserMeManager) : base(dataSyncService, dbService)
        {
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            mOrgUserMeManager = orgUserMeManager;

            PluginType = "MainCore";
            UiPluginType = "MainCore";

            // Matches AccessRightApiManager.ResourceId; the two strings must be kept equal if
            // either changes.
            ResourceType = "accessrights"; //アクセス権を固定とする。
        }

        /// <summary>
        /// プロパティリストを取得する
        /// </summary>
        /// <returns>プロパティリスト</returns>
        public override List<IObjProperty> GetPropertyList()
        {
            // A new list of new property instances is built on each call, so no property object is
            // reused between callers. The two time properties share the one FarmTimeZoneHelper,
            // and OrgUserIdProperty receives the organization-user manager for the user reference.
            return new List<IObjProperty>
            {
                new IdProperty(),
                new AccessTypeProperty(),
                new ContextIdProperty(),
                new OrgUserIdProperty(mOrgUserMeManager),
                new AccessRoleProperty(),
                new CreatedTimeProperty(mFarmTimeZoneHelper),
                new ModifiedTimeProperty(mFarmTimeZoneHelper),
            };
        }
    }
}
