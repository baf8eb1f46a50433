/*
 * Descriptor exposing a silo disinfection's creation time as a hidden, read-only date-time
 * property backed by the CreatedTime field.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Plugins.Main.Silo;

namespace MILEZO.MOB.Data.Silos.Activities.Disinfections.Property
{
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<SiloDisinfection>
    {
        public static readonly string METADATA_ID = "createdtime";

        #region Constructors
        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            // No Required flag is set here, unlike the activity date. The ReadOnly and Visible
            // flags are carried only in the metadata.
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Created,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false,
            };
        }
        #endregion Constructors

        /// <summary>
        /// Reads and writes CreatedTime directly, so the ReadOnly flag is not enforced by this
        /// accessor itself.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get => Obj.CreatedTime;
            set => Obj.CreatedTime = value;
        }
    }
}
