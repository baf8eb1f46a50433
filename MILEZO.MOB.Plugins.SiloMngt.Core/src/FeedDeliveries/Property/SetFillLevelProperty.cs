/*
 * Binds the delivery data's SetFillLevel flag to a boolean property with No and Yes display texts.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedDeliveries.Property
{
    public class SetFillLevelProperty : BaseTypeBooleanObjProperty<FeedDeliveryData>
    {
        public static readonly string METADATA_ID = "setfilllevel";
        /// <summary>
        /// Holds the No text first and the Yes text second.
        /// </summary>
        private string[] mBoolDisplay;

        public override string[] BoolDisplay { get { return mBoolDisplay; } }

        /// <summary>
        /// Reads return the stored flag, and writes go through Convert.ToBoolean, so a null value
        /// is stored as false.
        /// </summary>
        protected override bool? InternalValue
        {
            get
            {
                return Obj.SetFillLevel;
            }
            set
            {
                Obj.SetFillLevel = Convert.ToBoolean(value);
            }
        }

        public SetFillLevelProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                
                DisplayName = SiloMngtPropertyStrings.FeedDeliveryPropertyName_SetFillLevel,

                Precision = 0,

                ValueType = DataType.Boolean
            };

            mBoolDisplay = new string[] { DataStrings.BooleanPropertyValue_No, DataStrings.BooleanPropertyValue_Yes };
        }
    }
}
