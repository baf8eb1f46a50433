/*
 * Binds the created-time ticks of a BaseModel to a read-only, hidden date-time property. The
 * non-generic static class only holds the metadata id string. The generic class reads and writes
 * Obj.CreatedTime as ticks through the date-time base class, which receives the farm time zone
 * helper.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Property.Common
{
    public static class CreatedTimeProperty
    {
        /// <summary>
        /// Used as both the Id and the Name of the metadata below.
        /// </summary>
        public static readonly string METADATA_ID = "createdtime";
    }

    public class CreatedTimeProperty<TObj> : BaseTypeDateTimeObjProperty<TObj> where TObj : Model.BaseModel
    {
        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper)
            : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata()
            {
                Category = "time",
                Id = CreatedTimeProperty.METADATA_ID,
                Name = CreatedTimeProperty.METADATA_ID,
                DisplayName = DataStrings.PropertyName_Created,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false
            };
        }

        /// <summary>
        /// Accesses Obj without a null check, so it relies on the caller having an Obj set.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get
            {
                return Obj.CreatedTime;
            }
            set
            {
                Obj.CreatedTime = value;
            }
        }

        /// <summary>
        /// Uses the base ShowTimeIfToday formatting instead of the default date-time display.
        /// </summary>
        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }
    }
}
