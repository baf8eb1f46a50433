/*
 * Exposes a dead-bird record's DeathReason_Abnormal count as a hidden numeric property in the
 * "selectedreason" category, with every read and write going straight to the wrapped object. Both
 * constructors build the metadata through Init, and the second then adjusts that metadata from the
 * numeric metadata it is given.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{
    public static class AbnormalProperty
    {
        public static readonly string METADATA_ID = DeadReasonMetadataId.ABNORMAL_METADATA_ID;
    }

    public class AbnormalProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IDeadBird
    {
        /// <summary>
        /// Reads and writes pass through to Obj with no conversion or clamping, so a null count
        /// stays null.
        /// </summary>
        protected override decimal? InternalValue
        {
            get
            {
                return Obj.DeathReason_Abnormal;
            }
            set
            {
                Obj.DeathReason_Abnormal = value;
            }
        }

        public AbnormalProperty()
        {
            Init();
        }

        /// <summary>
        /// Used for property list for raw data type
        /// </summary>
        public AbnormalProperty(NumericPropMetadata propMeta)
        {
            // Init must run first because it replaces Metadata with a new object, and a Required
            // value set before it would be lost.
            Init();
            Metadata.Required = false;
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        private void Init()
        {
            Metadata = new ObjMetadata
            {
                Category = "selectedreason",
                Id = AbnormalProperty.METADATA_ID,
                Name = AbnormalProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DeadBirdPropertyName_SelectedReason,
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_CulledAbnormal,
                ValueType = DataType.NumericV2,
                Visible = false,
            };
        }
    }
}
