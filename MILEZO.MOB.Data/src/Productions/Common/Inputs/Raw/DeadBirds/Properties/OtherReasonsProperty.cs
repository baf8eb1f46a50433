/*
 * Maps the other-reasons dead-bird count to a hidden numeric property grouped under
 * "selectedreason" with the other culled-reason counts. Init sets the shared metadata. The
 * constructor that takes settings then copies only the range and turns Required off.
 */
using System;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{
    public static class OtherReasonsProperty
    {
        /// <summary>
        /// The key comes from the shared DeadReasonMetadataId table rather than a literal, so it
        /// matches wherever that constant is used.
        /// </summary>
        public static readonly string METADATA_ID = global::MILEZO.MOB.Data.Settings.MetadataIds.DeadReasonMetadataId.OTHERREASONS_METADATA_ID;
    }

    public class OtherReasonsProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IDeadBird
    {
        protected override decimal? InternalValue
        {
            get { return Obj.DeathReason_OtherReasons; }
            set { Obj.DeathReason_OtherReasons = value; }
        }

        /// <summary>
        /// Without settings, no range is applied; only the metadata from Init is set.
        /// </summary>
        public OtherReasonsProperty()
        {
            Init();
        }

        public OtherReasonsProperty(NumericPropMetadata propMeta)
        {
            Init();

            // Metadata.Required is cleared after Init so that a required flag in settings never
            // applies to this count.
            Metadata.Required = false;
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        private void Init()
        {
            Metadata = new ObjMetadata
            {
                Category = "selectedreason",
                Id = OtherReasonsProperty.METADATA_ID,
                Name = OtherReasonsProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DeadBirdPropertyName_SelectedReason,
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_CulledOtherReasons,
                ValueType = DataType.NumericV2,
                Visible = false
            };
        }
    }
}
