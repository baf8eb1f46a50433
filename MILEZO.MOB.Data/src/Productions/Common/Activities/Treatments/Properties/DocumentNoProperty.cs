/*
 * Exposes a treatment's document number as a string property stored in DocumentNo, with a range
 * from zero to the string metadata's MaxLength.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Treatments.Properties
{
    public static class DocumentNoProperty
    {
        public static readonly string METADATA_ID = "documentno";
    }

    public class DocumentNoProperty<TObj> : BaseTypeStringObjProperty<TObj>
        where TObj : class, ITreatment
    {
        protected override string InternalValue
        {
            // The value is passed through as it is in both directions.
            get { return Obj.DocumentNo; }
            set { Obj.DocumentNo = value; }
        }

        public DocumentNoProperty(StringPropMetadata propMeta)
        {
            Metadata = new ObjMetadata()
            {
                Id = DocumentNoProperty.METADATA_ID,
                Name = DocumentNoProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.TreatmentPropertyName_DocumentNo,
                ValueType = DataType.String,
                Required = propMeta.Required
            };

            // Max is copied from propMeta, so changing the allowed length means changing that
            // metadata, not this class.
            Min = 0;
            Max = propMeta.MaxLength;
        }
    }
}
