/*
 * Exposes a silo cleaning's ModifiedTime ticks as a hidden date-time property labelled as the last
 * update; unlike the created time, it is not marked read-only.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Silos.Activities.Cleanings.Property
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<SiloCleaning>
    {
        public static readonly string METADATA_ID = "modifiedtime";

        protected override long? InternalTicksValue
        {
            get { return Obj.ModifiedTime; }

            set { Obj.ModifiedTime = value; }
        }

        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)

        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.DataStrings.PropertyName_LastUpdated,
                ValueType = DataType.DateTime,
                Visible = false
            };
        }

        /// <summary>
        /// Replaces the base display text with the result of ShowTimeIfToday from the base class.
        /// </summary>
        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }
    }
}
