/*
 * Exposes a curve profile's ModifiedTime tick count as a read-only, hidden date-time property
 * labelled as the last update. Its display text comes from the base class's ShowTimeIfToday.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.CurveProfiles.Property
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<CurveProfile>
    {
        public static readonly string METADATA_ID = "modifiedtime";

        protected override long? InternalTicksValue
        {
            get { return Obj.ModifiedTime; }
            // The nullable tick value is passed through unchanged, so null stays null.
            set { Obj.ModifiedTime = value; }
        }

        /// <summary>
        /// The farm time zone helper is handed to the base class.
        /// </summary>
        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper)
            : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_LastUpdated,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false,
            };
        }

        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }
    }
}
