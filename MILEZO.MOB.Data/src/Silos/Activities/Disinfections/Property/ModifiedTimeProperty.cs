/*
 * Hidden descriptor for a silo disinfection's last-modified time. It is backed by the ModifiedTime
 * field and overrides its display text.
 */
using System;
using MILEZO.MOB.Data.Property;
using MOB.Common.Data.Helper;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Plugins.Main.Silo;

namespace MILEZO.MOB.Data.Silos.Activities.Disinfections.Property
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<SiloDisinfection>
    {
        public static readonly string METADATA_ID = "modifiedtime";

        #region Constructors
        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            // Unlike CreatedTimeProperty, it is not flagged ReadOnly and has no Required flag.
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_LastUpdated,
                ValueType = DataType.DateTime,
                Visible = false,
            };
        }
        #endregion Constructors

        /// <summary>
        /// Uses the base helper ShowTimeIfToday instead of the default date-time display.
        /// </summary>
        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }
        /// <summary>
        /// Maps the base class's tick value straight onto the model's ModifiedTime field.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get => Obj.ModifiedTime;
            set => Obj.ModifiedTime = value;
        }
    }
}
