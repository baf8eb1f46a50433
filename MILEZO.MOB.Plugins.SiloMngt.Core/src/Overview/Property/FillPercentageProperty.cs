/*
 * Gives a silo's fill level as a fraction of its capacity and shows it with a Percent unit and no
 * decimals. It builds its own FillLevelProperty and CapacityProperty in Initialize. Afterwards the
 * Obj setter passes any newly assigned silo on to them. InternalValue reads both converted values
 * on each access, so it needs Initialize to have run first.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.Property;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.Overview.Property
{
    public class FillPercentageProperty : BaseTypeNumericObjProperty<Silo>
    {
        private ApplicationSettings mAppSettings;
        private FillLevelProperty mFillLevelProperty;
        private CapacityProperty mCapacityProperty;

        public static readonly String METADATA_ID = "fillpercentage";

        protected override Decimal? InternalValue
        {
            get
            {
                // A missing or zero capacity is returned as the value itself, null or 0, so no
                // division by zero occurs. Fill 12 with capacity 30 gives 0.4. Capacity 0 gives 0
                // whatever the fill level, and a null fill level with a nonzero capacity gives
                // null.
                if (mCapacityProperty.ConvertedNumericValue == null ||
                    mCapacityProperty.ConvertedNumericValue == decimal.Zero)
                {
                    return mCapacityProperty.ConvertedNumericValue;
                }
                else
                {
                    return mFillLevelProperty.ConvertedNumericValue /
                           mCapacityProperty.ConvertedNumericValue;
                }
            }
            set { }
        }
        
        /// <summary>
        /// Value always returns the display text, and assignments to it are ignored.
        /// </summary>
        public override String Value
        {
            get { return GetDisplay(); }
            set { }
        }

        public override Silo Obj
        {
            get { return base.Obj; }
            set
            {
                base.Obj = value;
                // The helpers stay null until Initialize runs, so a silo set before then reaches
                // them in Initialize instead.
                if (mFillLevelProperty != null)
                {
                    mFillLevelProperty.Obj = value;
                }

                if (mCapacityProperty != null)
                {
                    mCapacityProperty.Obj = value;
                }
            }
        }

        public FillPercentageProperty(ApplicationSettings appSettings)
        {
            // The converted range runs from 0 to 100.
            int decimalValue = 100;
            mAppSettings = appSettings;
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.SiloPropertyName_FillPercentage,
                Precision = 0,
                Unit = new Percent(),
                ValueType = DataType.Numeric
            };
            ConvertedMin = decimal.Zero;
            ConvertedMax = decimalValue;
        }

        public override void Initialize()
        {
            base.Initialize();
            mFillLevelProperty = new FillLevelProperty(mAppSettings);
            mCapacityProperty = new CapacityProperty(mAppSettings);
            // The helpers get the silo and are initialized here only once. Later silo changes
            // reach them through Obj but do not initialize them again.
            mFillLevelProperty.Obj = Obj;
            mCapacityProperty.Obj = Obj;
            mFillLevelProperty.Initialize();
            mCapacityProperty.Initialize();
        }
    }
}
