/*
 * Shows a split-gender record's total of living animals as a visible, read-only whole number, the
 * figure NumberOfMaleProperty subtracts the female count from.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders.Properties
{
    public class TotalAnimalAliveProperty: BaseTypeNumericObjProperty<TurkeyBroilerSplitGender>
    {

        public TotalAnimalAliveProperty()
        {
            Metadata = new ObjMetadata()
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = ProductionsPropertyStrings.SplitGenderPropertyName_TotalAnimalAlive,
                ValueType = DataType.Numeric,
				Precision = 0,
				Visible = true,
                ReadOnly = true
			};
        }

        protected override decimal? InternalValue
        {
            get
            {
                // Unlike the female property, the getter reads Obj without a null check, so a
                // record must be set before it is read.
                return Obj.TotalAnimalAlive;
            }
            set
            {
                Obj.TotalAnimalAlive = (int?)value;
            }
        }

        public static readonly string METADATA_ID = "totalanimalalive";
	}
}
