/*
 * Exposes a medicament's last-modified ticks as a read-only, hidden date-time property. It differs
 * from the created-time property only in its label and its display, which shows just the time when
 * the value falls on today.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Masterdata.Medicaments.Property
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<Medicament>
    {
        public static readonly string METADATA_ID = "modifiedtime";

        /// <summary>
        /// Raw ticks are passed straight to the model, with no conversion here.
        /// </summary>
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
                DisplayName = DataStrings.PropertyName_LastUpdated,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false
            };
        }

        /// <summary>
        /// Replaces the base display with ShowTimeIfToday, whose result for other days is decided
        /// by the base class.
        /// </summary>
        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }
    }
}
