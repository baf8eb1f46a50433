/*
 * Boolean property binding a feed supplier's automatic acceptance flag, with required state from
 * the supplier metadata and localized yes and no labels.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property
{
    public class AutoAcceptProperty : BaseTypeBooleanObjProperty<FeedSupplier>
    {
        public static readonly string METADATA_ID = "autoaccept";



        /// <summary>
        /// Display labels indexed No first, then Yes; filled once in the constructor.
        /// </summary>
        string[] mBoolDisplay;
        public override string[] BoolDisplay
        {
            get { return mBoolDisplay; }
        }

        /// <summary>
        /// Nullable, so an unset flag stays null instead of becoming false.
        /// </summary>
        protected override bool? InternalValue
        {
            get { return Obj.AutoAccept; }
            set { Obj.AutoAccept = value; }
        }

        #region Constractor

        public AutoAcceptProperty()
        {
            var objInfo = new FeedSupplierObjectInfoExtensions();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                Required = objInfo.AutoAccept.Required,
                DisplayName = MasterDataPropertyStrings.FeedSupplierPropertyName_AutoAccept,
                ValueType = DataType.Boolean
            };

            mBoolDisplay = new string[] { DataStrings.BooleanPropertyValue_No, DataStrings.BooleanPropertyValue_Yes };
        }

        #endregion
    }
}
