/*
 * Exposes the whole-number animal count of a daily aggregated water-consumption record as a hidden
 * numeric property with no decimal places. Generic property code can then read and write the count
 * as a nullable decimal.
 */
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Datas.Aggregated.Properties
{
    public class TotalAnimalProperty : BaseTypeNumericObjProperty<WaterConsumptionDailyAggrData>
    {
        public static readonly string METADATA_ID = "totalanimal";

        #region Property Overriden Methods
        protected override decimal? InternalValue
        {
            get
            {
                return Obj.TotalAnimal;
            }
            set
            {
                // Convert.ToInt32 rounds a fractional value to the nearest even integer (2.5
                // becomes 2, 3.5 becomes 4). A null value goes through the object overload and
                // becomes 0, so clearing the property stores zero animals.
                Obj.TotalAnimal = Convert.ToInt32(value);
            }
        }
        #endregion
        #region Constructors
        public TotalAnimalProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Numeric,
                Precision = 0,
                Visible = false
            };
        }
        #endregion
    }
}
