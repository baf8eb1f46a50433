/*
 * Numeric property for a feed supplier's minimum order amount, with one decimal of precision and
 * range bounds from the supplier metadata. Initialize picks a weight unit from the user's unit
 * system, and Validate checks that the minimum does not exceed the maximum on the same supplier.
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
    public class MinOrderAmountProperty : BaseTypeNumericObjProperty<FeedSupplier>
    {
        public static readonly string METADATA_ID = "minorderamount";

        protected override decimal? InternalValue
        {
            get { return Obj.MinOrderAmount; }
            set { Obj.MinOrderAmount = value; }
        }

        /// <summary>
        /// Kept for Initialize, which reads the unit system each time it runs.
        /// </summary>
        ApplicationSettings mAppSettings;

        #region Constractor

        public MinOrderAmountProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;
            var objInfo = new FeedSupplierObjectInfoExtensions();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.FeedSupplierPropertyName_MinOrderAmount,
                Precision = 1,
                Required = objInfo.MinOrderAmount.Required,
                ValueType = DataType.NumericV2
            };
            // Range bounds for this field alone; the comparison with the maximum amount is done in
            // Validate.
            Min = objInfo.MinOrderAmount.Min;
            Max = objInfo.MinOrderAmount.Max;
        }

        #endregion

        #region Initialize

        /// <summary>
        /// The unit is chosen after base initialization from the setting current at that call, so a
        /// changed unit system applies on the next Initialize.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Us and Imperial show pounds. None, Metric and unlisted values fall back to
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
        /// A base error is returned first. Then, for a visible and editable field with both amounts
        /// present, a minimum of 80 against a maximum of 50 yields a PropertyOutOfRange warning,
        /// while a null on either side skips the check. The message quotes this field's own Min and
        /// Max bounds. MaxOrderAmountProperty repeats the same comparison, so both fields report
        /// the inverted pair.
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
