/*
 * Exposes a record's animal count as a hidden numeric property with no decimal places, for any
 * water-consumption data type. The non-generic static class holds the id that the generic class
 * uses for its metadata. The count is the divisor for per-bird consumption in the neighbouring
 * per-bird properties.
 */
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Properties
{  
    public static class TotalAnimalProperty
    {
        public static readonly string METADATA_ID = "totalanimal";
    }
    public class TotalAnimalProperty<TObj> : BaseTypeNumericObjProperty<WaterConsumptionData<TObj>>
        where TObj : IWaterConsumption
    {
        #region Property Overriden Methods
        protected override decimal? InternalValue
        {
            get
            {
                return Obj.TotalAnimal;
            }
            set
            {
                // A null value becomes 0, and a fractional value rounds to the nearest even
                // integer, so 2.5 stores 2.
                Obj.TotalAnimal = Convert.ToInt32(value);
            }
        }
        #endregion
        #region Constructors
        public TotalAnimalProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = TotalAnimalProperty.METADATA_ID,
                Name = TotalAnimalProperty.METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Numeric,
                Precision = 0,
                Visible = false
            };
        }
        #endregion
    }
}
