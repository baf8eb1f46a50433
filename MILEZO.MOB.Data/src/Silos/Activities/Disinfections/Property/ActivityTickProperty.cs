/*
 * Descriptor for a silo disinfection's activity date. It exposes the ActivityTick field through
 * the base date-time property, takes its required flag from the shared disinfection object info,
 * and caps the allowed value at the end of the current day in the farm's time zone.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MOB.Common.Data.Helper;
using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Plugins.Main.Silo;

namespace MILEZO.MOB.Data.Silos.Activities.Disinfections.Property
{
    public class ActivityTickProperty : BaseTypeDateTimeObjProperty<SiloDisinfection>
    {
        public static readonly string METADATA_ID = "activitytick";

        #region Constructors
        public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            var objInfo = new SiloDisinfectionObjectInfo();
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Date,
                ValueType = DataType.DateTime,
                Required = objInfo.ActivityTick.Required,
            };

            // The cap is computed once, in the constructor. A descriptor kept alive past midnight
            // still uses the end of the day on which it was built.
            TzMax = DateTimeHelper.EndOfToday(TzInfo);
        }
        #endregion Constructors

        /// <summary>
        /// Maps the base class's tick value straight onto the model's ActivityTick field.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get => Obj.ActivityTick;
            set => Obj.ActivityTick = value;
        }
    }
}
