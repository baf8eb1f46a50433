/*
 * Numeric descriptor that reads and writes the record's ClassB_Floor count in the hidden Class B
 * category. The manager lists it under EggLocationHeaderProperty.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using System;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts.Properties
{
    public class ClassBFloorProperty : BaseTypeNumericObjProperty<LayerCommercialEggCount>
    {
        #region Obj Properties

        protected override decimal? InternalValue
        {
            get { return Obj.ClassB_Floor; }
            set { Obj.ClassB_Floor = value; }
        }

        #endregion Obj Properties

        #region Constructors

        /// <summary>
        /// This constructor leaves Required, Min and Max unchanged.
        /// </summary>
        public ClassBFloorProperty() : base()
        {
            Init();
        }

        /// <summary>
        /// Init must run before Required is copied, because it assigns a fresh ObjMetadata that
        /// would otherwise overwrite the copied value. Min and Max come from the same propMeta.
        /// </summary>
        public ClassBFloorProperty(NumericPropMetadata propMeta) : base()
        {
            Init();
            Metadata.Required = propMeta.Required;
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        private void Init()
        {
            Metadata = new ObjMetadata
            {
                Category = "classb",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.EggCountPropertyName_ClassB,
                DisplayName = ProductionsPropertyStrings.EggCountPropertyName_Floor,
                ValueType = DataType.NumericV2,
                Visible = false
            };
        }

        #endregion Constructors

        #region Metadata

        /// <summary>
        /// Static readonly, so the id is initialised before any instance and Init always reads it.
        /// The value is the shared Floor entry of EggClassificationMetadataId.
        /// </summary>
        public static readonly string METADATA_ID = EggClassificationMetadataId.ClassB_Floor_METADATA_ID;

        #endregion Metadata
    }
}
