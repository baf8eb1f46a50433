/*
 * Exposes the male count of a split-gender record without storing it: the value is derived from
 * the alive total and the female count, and edits are written back as a new female count.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders.Properties
{
    public class NumberOfMaleProperty: BaseTypeNumericObjProperty<TurkeyBroilerSplitGender>
    {

        public NumberOfMaleProperty(NumericPropMetadata propMeta)
        {
            Metadata = new ObjMetadata()
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = ProductionsPropertyStrings.SplitGenderPropertyName_NumberOfMale,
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
                // Returns null unless the record, total and female count are all present; a total
                // of 100 with 40 females gives 60.
                if (Obj != null && Obj.TotalAnimalAlive != null && Obj.NumberOfFemale != null)
                {
                    return Obj.TotalAnimalAlive - Obj.NumberOfFemale;
                }
                return null;
            }
            set
            {
                // Null input or a missing total leaves the record unchanged; entering 30 males
                // with a total of 100 stores 70 females.
                if (Obj != null && value != null && Obj.TotalAnimalAlive != null)
                {
                    Obj.NumberOfFemale = Obj.TotalAnimalAlive.Value - (int)value.Value;
                }
            }
        }

        public static readonly string METADATA_ID = "numberofmale";
	}
}
