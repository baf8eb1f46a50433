/*
 * Edits a fill level as a required fraction of silo capacity on FillLevelData. Once the fill level
 * activity has a silo id, the value is derived from and written to the activity's Amount using
 * SiloCapacity. Before that, the value is kept in a private field, so an entry made without a silo
 * is kept for later reads.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Helper;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FillLevels.Property
{
    public class FillPercentageProperty : BaseTypeNumericObjProperty<FillLevelData>
    {
        public static readonly string METADATA_ID = "fillpercentage";



        /// <summary>
        /// Holds the value set while no silo is chosen, and the getter returns it whenever no
        /// capacity-based value can be computed.
        /// </summary>
        private decimal? mTempValue;

        protected override decimal? InternalValue
        {
            get
            {
                if (Obj.FillLevelActivity != null && !string.IsNullOrEmpty(Obj.FillLevelActivity.SiloId))
                {
                    if( Obj.SiloCapacity.HasValue && Obj.SiloCapacity > 0 )
                    {
                        return Obj.FillLevelActivity.Amount / Obj.SiloCapacity;
                    }
                }

                return mTempValue;
            }
            set
            {
                if(Obj != null && Obj.FillLevelActivity != null && !string.IsNullOrEmpty(Obj.FillLevelActivity.SiloId))
                {
                    if(Obj.SiloCapacity.HasValue)
                    {
                        // With a capacity of 8000, setting 0.5 stores an amount of 4000, which the
                        // getter turns back into 0.5. Without a capacity, the write is dropped.
                        Obj.FillLevelActivity.Amount = value.HasValue ? value * Obj.SiloCapacity.Value : null;
                    }
                }
                else
                {
                    mTempValue = value;
                }
            }
        }


        public FillPercentageProperty()
        {
            var maxValue = decimal.Parse("9999999000");
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                
                DisplayName = SiloMngtPropertyStrings.FillLevelPropertyName_FillPercentage,

                Precision = 2,

                Unit = new Percent(),

                ValueType = DataType.Numeric,

                Required = true
            };

            ConvertedMin = 0;
            ConvertedMax = maxValue;
        }
    }
}
