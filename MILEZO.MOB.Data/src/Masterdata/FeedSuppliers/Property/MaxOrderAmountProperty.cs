/*
 * Numeric property for a feed supplier's maximum order amount, with one decimal of precision and
 * range bounds from the supplier metadata. Initialize chooses a weight unit from the user's unit
 * system, and Validate adds a cross-field check against the minimum order amount on the same
 * supplier.
 */
using System;
using MOB.Common.DB.Attribute;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Model;
using MOB.Common.Error;
using MILEZO.MOB.Data.Error;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property
{
    public class MaxOrderAmountProperty : BaseTypeNumericObjProperty<FeedSupplier>
    {
        public static readonly string METADATA_ID = "maxorderamount";

        protected override decimal? InternalValue
        {
            get { return Obj.MaxOrderAmount; }
            set { Obj.MaxOrderAmount = value; }
        }

        /// <summary>
        /// Kept for Initialize, which reads the unit system each time it runs.
        /// </summary>
        ApplicationSettings mAppSettings;

        #region Constractor

        public MaxOrderAmountProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;
            var objInfo = new FeedSupplierObjectInfoExtensions();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.FeedSupplierPropertyName_MaxOrderAmount,
                Precision = 1,
                Required = objInfo.MaxOrderAmount.Required,
                ValueType = DataType.NumericV2
            };
            // Range bounds for this field alone; the comparison with the minimum amount is done in
            // Validate.
            Min = objInfo.MaxOrderAmount.Min;
            Max = objInfo.MaxOrderAmount.Max;
        }

        #endregion

        #region Initialize

        /// <summary>
        /// Reads UserUnitSystem when called, so a changed setting takes effect on the next
        /// Initialize; the base initialization runs first.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Us and Imperial show pounds. None, Metric and any unlisted value fall back to
            // kilograms.
            switch ((Shared.Core.Units.UnitSystem)mAppSettings.UserUnitSystem)
            {
                case Shared.Core.Units.UnitSystem.None:
                    Metadata.Unit = new Shared.Core.Units.Kilogram();
                    break;
                case Shared.Core.Units.UnitSystem.Metric:
                    Metadata.Unit = new Shared.Core.Units.Kilogram();
                    break;
                case Shared.Core.Units.UnitSystem.Us:
                case Shared.Core.Units.UnitSystem.Imperial:
                    Metadata.Unit = new Shared.Core.Units.Pound();
                    break;
                default:
                    Metadata.Unit = new Shared.Core.Units.Kilogram();
                    break;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Base validation errors win. The cross check runs only for a visible, editable field with
        /// both amounts set: with Min 500 and Max 200, 500 &gt; 200 gives a PropertyOutOfRange
        /// warning; if either is null nothing is compared. The message shows this field's display
        /// name and its own metadata Min and Max, not the other amount. MinOrderAmountProperty runs
        /// the same test, so an inverted pair flags both fields.
        /// </summary>
        public override MobErrorInfo Validate()
        {
            var err = base.Validate();
            if (err != null) return err;

            if (Metadata.Visible && !Metadata.ReadOnly && Obj != null &&
                Obj.MinOrderAmount != null && Obj.MaxOrderAmount != null &&
                Obj.MinOrderAmount > Obj.MaxOrderAmount)
            {
                var dataErrorHelper = new DataErrorHelper();
                err = dataErrorHelper.GetMobErrorInfo<DataErrorCode>(DataErrorCode.PropertyOutOfRange, MobErrorType.Warning);
                err.Message = string.Format(DataStrings.Error_MessagePropertyOutOfRange, Metadata.DisplayName, Min, Max);
                return err;
            }
            return null;
        }

        #endregion
    }
}
