/*
 * Exposes the animal catcher's last modification time, stored as ticks in ModifiedTime, as a
 * read-only hidden date-time property.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.AnimalCatcher.Property
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<AnimalCatcher>
    {
        public static readonly string METADATA_ID = "modifiedtime";

        /// <summary>
        /// A nullable long, so a missing time reads as null. The time-zone helper only goes to the
        /// base constructor.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get { return Obj.ModifiedTime; }
            set { Obj.ModifiedTime = value; }
        }

        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new Data.Property.ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_LastUpdated,
                ValueType = Data.Property.DataType.DateTime,
                ReadOnly = true,
                Visible = false
            };
        }

        /// <summary>
        /// Display text comes from the base ShowTimeIfToday instead of the default GetDisplay.
        /// This, besides the field and label, is the only difference from CreatedTimeProperty.
        /// </summary>
        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }
    }
}
