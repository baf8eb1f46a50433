/*
 * Shows an assessment's animal age as a number of days that is computed from, and written back to,
 * its hatch tick. Reading converts the stored hatch tick with the farm time zone and subtracts it
 * from the current local time. Writing a number of days sets the hatch tick that many days before
 * now, which keeps age and hatch date linked.
 */
using System;
using System.ComponentModel;
using MOB.Common.Data.Helper;
using MILEZO.MOB.Data.Assessments;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;
using SimpleInjector;

namespace MILEZO.MOB.Plugins.Assessments.Core.Infos.Properties
{
    public class AnimalAgeProperty : BaseTypeNumericObjProperty<Assessment>
    {
        public static readonly string METADATA_ID = "animalage";

        private FarmTimeZoneHelper mFarmTimeZoneHelper;

        /// <summary>
        /// Example: with a hatch about 10.5 days ago, the getter returns roughly 10.5. Setting 7
        /// stores DateTime.Now.Ticks minus 7 × 864,000,000,000 ticks. A null value leaves HatchTick
        /// unchanged.
        /// </summary>
        protected override decimal? InternalValue
        {
            get
            {
                if (Obj.HatchTick.HasValue)
                {
                    return (decimal?)(DateTime.Now-DateTimeHelper.ToDateTimeInTimeZone(Obj.HatchTick.Value, mFarmTimeZoneHelper.FarmTimeZoneInfo)).TotalDays;
                }
                return null;
            }
            set
            {
                if (value.HasValue)
                {
                    Obj.HatchTick = DateTime.Now.Ticks - TimeSpan.FromDays((double)value.Value).Ticks;
                }
            }
        }

        public AnimalAgeProperty(FarmTimeZoneHelper farmTimeZoneHelper)
        {
            var max = 99999999;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.AssessmentPropertyName_BirdAge,
                ValueType = DataType.Numeric,
                Required = true,
            };
            Min = 0;
            Max = max;
        }
    }
}
