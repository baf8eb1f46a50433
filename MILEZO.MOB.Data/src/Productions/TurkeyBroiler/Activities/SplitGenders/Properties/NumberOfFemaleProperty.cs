/*
 * Exposes the female count of a split-gender record as an editable whole-number property whose
 * required flag and bounds come from the supplied metadata.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders.Properties
{
    public class NumberOfFemaleProperty: BaseTypeNumericObjProperty<TurkeyBroilerSplitGender>
    {

        public NumberOfFemaleProperty(NumericPropMetadata propMeta)
        {
            Metadata = new ObjMetadata()
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = ProductionsPropertyStrings.SplitGenderPropertyName_NumberOfFemale,
                Required = propMeta.Required,
                ValueType = DataType.NumericV2,
                Precision = 0
			};
            Min = propMeta.Min; 
            Max = propMeta.Max; 
        }

        protected override decimal? InternalValue
        {
            get
            {
                // A missing record reads as 0, not null.
                return Obj == null ? 0 : Obj.NumberOfFemale;
            }
            set
            {
                // Expects Obj to be set; the decimal-to-int cast drops any fraction, so 12.7 is
                // stored as 12, and null stays null.
                Obj.NumberOfFemale = (int?)value;
            }
        }

        public static readonly string METADATA_ID = "numberoffemale";
	}
}
