/*
 * Shows a silo's fill level and capacity as one text value: the fill level without a unit, a
 * slash, then the capacity with its unit. It reuses FillLevelProperty and CapacityProperty, which
 * Initialize creates. GetDisplay points them at the current silo every time the text is read, so
 * Initialize must run before any display call.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.Property;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.Overview.Property
{
    public class CapacitySummaryProperty : BaseTypeStringObjProperty<Silo>
    {
        private ApplicationSettings mAppSettings;
        private FillLevelProperty mFillLevelProperty;
        private CapacityProperty mCapacityProperty;

        public static readonly String METADATA_ID = "capacitysummary";

        protected override String InternalValue
        {
            get { return GetDisplay(); }
            // Assignments are ignored, because the text is always built from the silo.
            set { }
        }

        public CapacitySummaryProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.SiloPropertyName_CapacitySummary,
                ValueType = DataType.String
            };
            Min = 0;
            Max = 256;
        }

        public override void Initialize()
        {
            base.Initialize();
            mFillLevelProperty = new FillLevelProperty(mAppSettings);
            mCapacityProperty = new CapacityProperty(mAppSettings);
        }

        public override String GetDisplay()
        {
            // The helpers are given the current silo and re-initialized on every call, so the text
            // follows whatever silo Obj holds now.
            mFillLevelProperty.Obj = Obj;
            mCapacityProperty.Obj = Obj;
            mFillLevelProperty.Initialize();
            mCapacityProperty.Initialize();
            return
                $"{mFillLevelProperty.GetConvertedNumericDisplayValue()} / {mCapacityProperty.GetConvertedNumericDisplayValueWithUnit()}";
        }
    }
}
