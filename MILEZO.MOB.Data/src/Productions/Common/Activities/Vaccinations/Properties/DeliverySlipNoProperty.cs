/*
 * Maps a vaccination's delivery slip number to a string property. Unlike the neighbouring string
 * properties, its required flag and length limit come from a VaccinationObjectInfo created in the
 * constructor rather than from settings metadata.
 */
using System;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations.Properties
{
    public static class DeliverySlipNoProperty
    {
        public static readonly string METADATA_ID = "deliveryslip";
    }

    public class DeliverySlipNoProperty<TObj> : BaseTypeStringObjProperty<TObj>
        where TObj : class, IVaccination
    {
        protected override string InternalValue
        {
            get { return Obj.DeliverySlipNo; }
            set { Obj.DeliverySlipNo = value; }
        }

        public DeliverySlipNoProperty(StringPropMetadata propMeta)
        {
            // A new VaccinationObjectInfo is created for each property instance, and its
            // DeliverySlipNo entry supplies both Required and MaxLength below.
            var objInfo = new Shared.Production.Vaccination.VaccinationObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = DeliverySlipNoProperty.METADATA_ID,
                Name = DeliverySlipNoProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.VaccinationPropertyName_DeliverySlipNo,
                ValueType = DataType.String,
                Required = objInfo.DeliverySlipNo.Required
            };

            // The lower bound is fixed at 0, and Max follows the object-info MaxLength, so the
            // limit is changed there.
            Min = 0;
            Max = objInfo.DeliverySlipNo.MaxLength;
        }
    }
}
