/*
 * Exposes a medicament's creation time as a read-only, hidden date-time property. Raw ticks pass
 * straight between the model and the base class, which gets the farm time zone helper.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Masterdata.Medicaments.Property
{
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<Medicament>
    {
        public static readonly string METADATA_ID = "createdtime";

        /// <summary>
        /// No conversion here; null ticks stay null.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get { return Obj.CreatedTime; }
            set { Obj.CreatedTime = value; }
        }

        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            // "createdtime" serves as both Id and Name, which is the key this property is found
            // by.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Created,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false
            };
        }
    }
}
