/*
 * Exposes a treatment's delivery slip number as a string property under the id "deliveryslip",
 * with a Min of zero and a Max from MaxLength.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Treatments.Properties
{
    public static class DeliverySlipNoProperty
    {
        public static readonly string METADATA_ID = "deliveryslip";
    }

    public class DeliverySlipNoProperty<TObj> : BaseTypeStringObjProperty<TObj>
        where TObj : class, ITreatment
    {
        protected override string InternalValue
        {
            // Nothing is trimmed or converted; the string is stored in DeliverySlipNo exactly as
            // written.
            get { return Obj.DeliverySlipNo; }
            set { Obj.DeliverySlipNo = value; }
        }

        public DeliverySlipNoProperty(StringPropMetadata propMeta)
        {
            Metadata = new ObjMetadata()
            {
                Id = DeliverySlipNoProperty.METADATA_ID,
                Name = DeliverySlipNoProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.TreatmentPropertyName_DeliverySlipNo,
                ValueType = DataType.String,
                Required = propMeta.Required
            };

            // Both bounds are set after the metadata, and Max follows whatever MaxLength the
            // caller's metadata holds.
            Min = 0;
            Max = propMeta.MaxLength;
        }
    }
}
