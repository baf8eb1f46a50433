/*
 * Binds a split-gender record's ActivityTick to a date-time property. The getter and setter go
 * straight to Obj.ActivityTick, the metadata's Required flag is copied from the supplied tick
 * metadata, and TzMax is set to the current time in TzInfo when the property is built.
 */
using MILEZO.Shared.Plugins.TurkeyMgmt.Web;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders.Properties
{
    public class ActivityTickProperty : BaseTypeDateTimeObjProperty<TurkeyBroilerSplitGender>
    {
        public static readonly string METADATA_ID = "activitytick";
        
        protected override long? InternalTicksValue
        {
            get => Obj.ActivityTick;
            set => Obj.ActivityTick = value;
        }

        public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper, Shared.Core.Metadata.TickPropMetadata propMeta) : base(farmTimeZoneHelper)
        {
            var objInfo = new TurkeySplitGenderObjectInfo();
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.DataStrings.PropertyName_Date,
                ValueType = DataType.DateTime,
                Required = propMeta.Required,
            };

            // This is evaluated once, in the constructor, so an instance kept for a long time
            // still holds the time it was built, not the current time.
            TzMax = global::MOB.Common.Data.Helper.DateTimeHelper.DateTimeNow(TzInfo);
        }
    }
}
