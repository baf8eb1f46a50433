/*
 * Presents a record's integer RetryCount as a read-only numeric property with no decimal places.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Main.Core.ChangeLogs.Property
{
    public class RetryCountProperty : BaseTypeNumericObjProperty<ChangeLogRecordData>
    {
        public static readonly string METADATA_ID = "retrycount";

        #region Constructor

        public RetryCountProperty()
        {
            int defaultMax = 100;

            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.ChangeLogPropertyName_RetryCount,
                ValueType = DataType.Numeric,
                Precision = 0,
                ReadOnly = true
            };
            
            // The bounds are set as decimals: ConvertedMin is 0m, and the local defaultMax of 100
            // is converted implicitly.
            ConvertedMin = 0m;
            ConvertedMax = defaultMax;
        }

        #endregion Constructor

        #region Internal Value

        protected override decimal? InternalValue
        {
            get { return Convert.ToDecimal(Obj.RetryCount); }
            // Convert.ToInt32 turns null into 0, rounds halves to even (2.5 becomes 2 and 3.5
            // becomes 4), and throws OverflowException outside the Int32 range.
            set { Obj.RetryCount = Convert.ToInt32(value); }
        }

        #endregion Internal Value
    }
}
