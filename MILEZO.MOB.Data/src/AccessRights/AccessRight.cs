using MILEZO.MOB.Data.Model;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.AccessRights
{
    /// <summary>
    /// アクセス権
    /// </summary>
    public class AccessRight : BaseModel
    {
        /// <summary>
        /// アクセスタイプ
        /// </summary>
        public int? AccessType { get; set; }

        /// <summary>
        /// 組織ユーザーID
        /// </summary>
        public string OrgUserId { get; set; }

        /// <summary>
        /// コンテキストID
        /// </summary>
        public string ContextId { get; set; }

        /// <summary>
        /// アクセスロール
        /// </summary>
        public string AccessRole { get; set; }
    }
}
