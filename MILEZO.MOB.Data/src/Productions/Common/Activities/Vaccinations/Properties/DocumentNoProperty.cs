/*
 * Maps a vaccination's document number text to a string property whose required flag and maximum
 * length follow the settings metadata given to the constructor.
 */
using System;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations.Properties
{
    public static class DocumentNoProperty
    {
        public static readonly string METADATA_ID = "documentno";
    }

    public class DocumentNoProperty<TObj> : BaseTypeStringObjProperty<TObj>
        where TObj : class, IVaccination
    {
        protected override string InternalValue
        {
            get { return Obj.DocumentNo; }
            set { Obj.DocumentNo = value; }
        }

        public DocumentNoProperty(StringPropMetadata propMeta)
        {
            // New metadata replaces anything the base set up. It is keyed "documentno" for both Id
            // and Name, with ValueType String.
            Metadata = new ObjMetadata
            {
                Id = DocumentNoProperty.METADATA_ID,
                Name = DocumentNoProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.VaccinationPropertyName_DocumentNo,
                ValueType = DataType.String,
                Required = propMeta.Required
            };

            // The lower bound stays 0 whatever settings say; only the upper bound,
            // propMeta.MaxLength, can be configured.
            Min = 0;
            Max = propMeta.MaxLength;
        }
    }
}
