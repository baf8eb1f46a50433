/*
 * Read-only descriptor that derives the daily egg total from the record. It chooses between the
 * per-class sums and the general counts according to InputByClassification.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts.Properties
{
    public class CalculatedTotalProperty : BaseTypeNumericObjProperty<LayerCommercialEggCount>
    {
        #region Properties

        /// <summary>
        /// Null fields are skipped instead of making the whole result null. With by-classification
        /// on, SumOfClassACount 120 and SumOfClassBCount null give 120, whereas plain 120 + null
        /// would give null.
        /// </summary>
        protected override decimal? InternalValue
        {
            get
            {
                //if input by classification, total is sum of a and b
                //if not input by class, total is sum of general a and general b
                if (Obj.InputByClassification == true)
                {
                    if (Obj.SumOfClassACount != null && Obj.SumOfClassBCount != null)
                        return Obj.SumOfClassACount + Obj.SumOfClassBCount;
                    else if (Obj.SumOfClassACount != null)
                        return Obj.SumOfClassACount;
                    else if (Obj.SumOfClassBCount != null)
                        return Obj.SumOfClassBCount;
                }
                else
                {
                    // This branch runs when the flag is false or null. It uses the general fields
                    // even if per-class sums are also filled: ClassA_General 50 and ClassB_General
                    // 5 give 55.
                    if (Obj.ClassA_General != null && Obj.ClassB_General != null)
                        return Obj.ClassA_General + Obj.ClassB_General;
                    else if (Obj.ClassA_General != null)
                        return Obj.ClassA_General;
                    else if (Obj.ClassB_General != null)
                        return Obj.ClassB_General;
                }

                // Reached only when both fields of the chosen pair are null, so an empty record
                // has no total rather than a total of zero.
                return null;
            }
            // Assignments are ignored; the total always follows its source fields.
            set { /*do nothing*/ }
        }

        #endregion Properties

        #region Constructors

        public CalculatedTotalProperty() : base()
        {
            Init();
        }

        /// <summary>
        /// Only ReadOnly is set here. Unlike the two sum descriptors, this one does not set Visible
        /// to false.
        /// </summary>
        private void Init()
        {
            //Metadata
            Metadata = new ObjMetadata()
            {
                Category = "dailyinput",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.EggCountPropertyName_EggCount),
                DisplayName = ProductionsPropertyStrings.EggCountPropertyName_Total,
                ValueType = DataType.NumericV2,
                ReadOnly = true
            };
        }

        #endregion Constructors

        #region Metadata

        public static readonly string METADATA_ID = "calculatedtotal";

        #endregion Metadata
    }
}
