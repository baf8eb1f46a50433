/*
 * Exposes a fill level's ModifiedTime ticks as a hidden date-time property labelled with the
 * last-updated string, and gives it its own display text.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Silo;
using System;

namespace MILEZO.MOB.Data.Silos.Activities.FillLevels.Property
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<SiloFillLevel>
    {
        protected override long? InternalTicksValue
        {
            get { return Obj.ModifiedTime; }
            set { Obj.ModifiedTime = value; }
        }

        public static readonly string METADATA_ID = "modifiedtime";

        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = Property.ModifiedTimeProperty.METADATA_ID,
                DisplayName = Resources.DataStrings.PropertyName_LastUpdated,
                ValueType = DataType.DateTime,
                Visible = false
            };
        }

        /// <summary>
        /// Display text comes from the base class's ShowTimeIfToday instead of the default. Unlike
        /// CreatedTimeProperty, this property's metadata does not mark the value read-only.
        /// </summary>
        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }
    }
}
