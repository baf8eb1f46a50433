/*
 * Exposes a maintenance job's creation time as a date-time property: the constructor sets
 * read-only, hidden metadata, and InternalTicksValue reads and writes the job's CreatedTime ticks.
 */
using MOB.Common;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Silos.Activities.Maintenances.Property
{
    /// <summary>
    /// Creation time, kept for sync; read-only and hidden on the form.
    /// </summary>
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<SiloMaintenance>
    {
        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            // Unlike the activity date, no Required flag or upper date limit is set here.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Created,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false,
            };
        }

        public static readonly string METADATA_ID = "createdtime";

        /// <summary>
        /// Ticks may be null and are passed through unchanged in both directions.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get { return Obj.CreatedTime; }
            set { Obj.CreatedTime = value; }
        }
    }
}
