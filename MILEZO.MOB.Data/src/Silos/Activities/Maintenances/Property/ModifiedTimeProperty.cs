/*
 * Hidden date property over a maintenance entry's ModifiedTime ticks, labelled as last updated.
 */
using MOB.Common;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Silos.Activities.Maintenances.Property
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<SiloMaintenance>
    {
        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_LastUpdated,
                ValueType = DataType.DateTime,
                Visible = false,
            };
        }

        /// <summary>
        /// Replaces the base display text with the base class's ShowTimeIfToday formatting.
        /// </summary>
        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }

        public static readonly string METADATA_ID = "modifiedtime";

        /// <summary>
        /// Uses the shared ModifiedTime field of the model; writing through this property changes
        /// that stored tick value directly.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get { return Obj.ModifiedTime; }
            set { Obj.ModifiedTime = value; }
        }
    }
}
