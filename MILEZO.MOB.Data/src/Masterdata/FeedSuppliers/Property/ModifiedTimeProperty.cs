/*
 * Read-only, hidden date-time property exposing a feed supplier's last update as a nullable tick
 * count, converted with the farm time-zone helper.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<FeedSupplier>
    {
        public static readonly string METADATA_ID = "modifiedtime";

        protected override long? InternalTicksValue
        {
            get { return Obj.ModifiedTime; }
            set { Obj.ModifiedTime = value; }
        }

        #region Constractor

        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper)
            : base(farmTimeZoneHelper)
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
        #endregion

        #region Public Methods

        /// <summary>
        /// Unlike the created time, display goes through the base ShowTimeIfToday helper instead of
        /// the inherited GetDisplay.
        /// </summary>
        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }

        #endregion
    }
}
