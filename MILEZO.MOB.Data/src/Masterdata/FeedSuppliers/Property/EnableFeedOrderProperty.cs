/*
 * Exposes a feed supplier's EnableFeedOrder value as a nullable yes/no field. The constructor
 * builds the field's metadata and takes the required flag from the shared feed supplier metadata,
 * while InternalValue reads and writes the model value directly.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property
{
    /// <summary>
    /// Yes/no flag that turns on feed ordering for this supplier. The constructor argument selects
    /// one of two display labels.
    /// </summary>
    public class EnableFeedOrderProperty : BaseTypeBooleanObjProperty<FeedSupplier>
    {
        /// <summary>
        /// The same string serves as both the metadata Id and Name.
        /// </summary>
        public static readonly string METADATA_ID = "enablefeedorder";



        string[] mBoolDisplay;
        public override string[] BoolDisplay
        {
            get { return mBoolDisplay; }
        }

        /// <summary>
        /// A null here means the flag is unset on the model.
        /// </summary>
        protected override bool? InternalValue
        {
            get { return Obj.EnableFeedOrder; }
            set { Obj.EnableFeedOrder = value; }
        }

        #region Constractor

        /// <summary>
        /// True picks the by-email label and false picks the system label; the feed supplier
        /// manager's property list passes true.
        /// </summary>
        public EnableFeedOrderProperty(bool byEmail = true)
        {
            var objInfo = new FeedSupplierObjectInfoExtensions();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                Required = objInfo.EnableFeedOrder.Required,
                DisplayName = byEmail ? MasterDataPropertyStrings.FeedSupplierPropertyName_EnableFeedOrderByEmail
                    : MasterDataPropertyStrings.FeedSupplierPropertyName_EnableFeedOrderSystem,
                ValueType = DataType.Boolean
            };

            // Index 0 shows "No" and index 1 shows "Yes".
            mBoolDisplay = new string[] { DataStrings.BooleanPropertyValue_No, DataStrings.BooleanPropertyValue_Yes };
        }

        #endregion
    }
}
