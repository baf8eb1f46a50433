/*
 * Abstract base for properties whose value refers to an AccessRight record. It sets object-typed
 * metadata labelled with the access-right display name, passes the access-right model manager to
 * its base, and shows the referenced record by its Id.
 */
using System;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.AccessRights
{
    /// <summary>
    /// アクセス権を条件を表すプロパティの基底クラス
    /// </summary>
    /// <typeparam name="TObj">プロパティを持つクラス</typeparam>
    public abstract class BaseAccessRightProperty<TObj> : BaseTypeObjectObjProperty<TObj, AccessRight> where TObj : class
    {
        /// <summary>
        /// リソースID
        ///  業者データと共有し、名称は業者データのものを継続使用する
        /// </summary>
        public override string ResourceId => "masterdata/animalsuppliers";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected BaseAccessRightProperty(ITypeObjectPropModelManager<AccessRight> manager)
            : base(manager)
        {
            Metadata = new ObjMetadata
            {
                DisplayName = PropertyStrings.AccessRightPropertyName,
                ValueType = DataType.Object,
            };
        }

        /// <summary>
        /// このクラスに特化する文字列表現を取得する
        /// </summary>
        /// <param name="obj">プロパティのオブジェクト</param>
        /// <returns>文字列表現</returns>
        protected override string GetString(AccessRight obj)
        {
            // A missing record displays as "-" rather than an empty string; otherwise the raw Id
            // is shown, not a name.
            return obj != null ? obj.Id : "-";
        }
    }
}
