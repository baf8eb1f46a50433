/*
 * Exposes a farm member's last-modified time as a read-only, hidden date-time property stored in
 * ModifiedTime, with the farm timezone helper handed to the base class. It differs from the
 * created-time property only in its display name and in overriding GetDisplay.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Farms.Members.Property
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<FarmMember>
    {
        public static readonly string METADATA_ID = "modifiedtime";

        protected override long? InternalTicksValue
        {
            get => Obj.ModifiedTime;
            set => Obj.ModifiedTime = value;
        }

        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_LastUpdated,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false
            };
        }

        /// <summary>
        /// Display text comes from the base ShowTimeIfToday helper rather than from the inherited
        /// GetDisplay.
        /// </summary>
        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }
    }
}
