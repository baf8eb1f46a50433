/*
 * Read-only, hidden property over a component's last-modified time, stored as nullable ticks. Its
 * display text comes from ShowTimeIfToday instead of the base formatting.
 */
using System;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.Components.Property
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<Component>
    {
        public static readonly string METADATA_ID = "modifiedtime";

        #region Properties
        protected override long? InternalTicksValue
        {
            get
            {
                // Reads Obj.ModifiedTime directly, and the setter writes it back with no range
                // check.
                return Obj.ModifiedTime;
            }

            set
            {
                Obj.ModifiedTime = value;
            }
        }
        #endregion

        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper)
            : base(farmTimeZoneHelper)
        {
            this.Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_LastUpdated,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false
            };
        }

        #region Methods
        /// <summary>
        /// This override is what sets it apart from CreatedTimeProperty, which keeps the base
        /// display.
        /// </summary>
        public override string GetDisplay()
        {
            return this.ShowTimeIfToday();
        }
        #endregion

    }
}
