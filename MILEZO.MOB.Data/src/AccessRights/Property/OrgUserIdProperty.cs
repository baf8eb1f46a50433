/*
 * Exposes AccessRight.OrgUserId as a reference to an OrganizationUserMe object under the
 * "organizations/users" resource. The model holds only the id string. The constructor hands the
 * OrganizationUserMe manager to the base class, and GetString renders a user by FirstName.
 */
using System;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.AccessRights.Property
{
    /// <summary>
    /// メタデータ(Id)
    /// </summary>
    public class OrgUserIdProperty : BaseTypeObjectObjProperty<AccessRight,OrganizationUserMe>
    {
        /// <summary>
        /// メタデータ(Id)
        /// </summary>
        public static readonly string METADATA_ID = "orguserid";

        /// <summary>
        /// リソースID
        /// </summary>
        public override string ResourceId =>
            "organizations/users";

        /// <summary>
        /// 値
        /// </summary>
        protected override string InternalValue
        {
            // Only the id string is read and written; no user lookup happens in this accessor.
            get => Obj.OrgUserId;
            set => Obj.OrgUserId = value;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OrgUserIdProperty(ITypeObjectPropModelManager<OrganizationUserMe> manager) : base(manager)
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.OrganizationUserPropertyName,
                ValueType = DataType.Object
            };
        }

        /// <summary>
        /// このクラスに特化する文字列表現を取得する
        /// </summary>
        /// <param name="obj">プロパティのオブジェクト</param>
        /// <returns>文字列表現</returns>
        protected override string GetString(OrganizationUserMe obj)
        {
            // Shows only FirstName, not a full name; a null user shows "-", the same placeholder
            // BaseAccessRightProperty uses.
            return obj != null ? obj.FirstName : "-";
        }
    }
}
