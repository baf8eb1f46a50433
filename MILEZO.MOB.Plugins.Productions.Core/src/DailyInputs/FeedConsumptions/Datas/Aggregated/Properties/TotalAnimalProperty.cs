/*
 * Exposes the bird count of an aggregated feed-consumption record as a hidden whole-number
 * property with an empty display name.
 */
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Datas.Aggregated.Properties
{
    public class TotalAnimalProperty : BaseTypeNumericObjProperty<FeedConsumptionDailyAggrData>
    {
        #region IDs
        public static readonly string METADATA_ID = "totalanimal";
        #endregion
        protected override decimal? InternalValue
        {
            get { return Obj.TotalAnimal; }
            // Convert.ToInt32 turns a null value into 0 and rounds fractions to the nearest even
            // integer, so 2.5 stores 2.
            set { Obj.TotalAnimal = Convert.ToInt32(value); }
        }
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
