/*
 * Exposes AccessRight.AccessType as an enum property whose stored integer is paired with a table
 * of four AccessType labels: AllFarm, AllHouse, OneFarm and OneHouse.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.AccessRights.Property;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.AccessRights.Property
{
    /// <summary>
    /// メタデータ(Id)
    /// </summary>
    public class AccessTypeProperty : BaseTypeEnumObjProperty<AccessRight, AccessType>
    {
        /// <summary>
        /// メタデータ(Id)
        /// </summary>
        public static readonly string METADATA_ID = "accesstype";

        /// <summary>
        /// 値
        /// </summary>
        protected override int? InternalValue
        {
            // The raw int? is passed through in both directions, so a null AccessType stays null.
            get => Obj.AccessType;
            set => Obj.AccessType = value;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AccessTypeProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.AccessRightPropertyName_AccessType,
                ValueType = DataType.Enum,
            };
            // Keys are the cast enum values, matching the (int) cast in the response mapper. For
            // example, a record whose AccessType is (int)AccessType.OneHouse pairs with the
            // OneHouse label. If two members shared a numeric value, this initializer would throw
            // on the duplicate key.
            Enums = new Dictionary<int, string>
            {
                { (int)AccessType.AllFarm, PropertyStrings.AccessRightPropertyDisplay_AccessType_AllFarm },
                { (int)AccessType.AllHouse, PropertyStrings.AccessRightPropertyDisplay_AccessType_AllHouse },
                { (int)AccessType.OneFarm, PropertyStrings.AccessRightPropertyDisplay_AccessType_OneFarm },
                { (int)AccessType.OneHouse, PropertyStrings.AccessRightPropertyDisplay_AccessType_OneHouse }
            };

            Min = 1;
            Max = 1;
        }
    }
}
