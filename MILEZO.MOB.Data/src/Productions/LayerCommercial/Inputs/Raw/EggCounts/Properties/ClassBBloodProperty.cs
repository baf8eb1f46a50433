/*
 * Numeric descriptor that reads and writes the record's ClassB_Blood count in the hidden Class B
 * category. The manager lists it just after DirtEggHeaderProperty.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using System;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts.Properties
{
    public class ClassBBloodProperty : BaseTypeNumericObjProperty<LayerCommercialEggCount>
    {
        #region Obj Properties

        protected override decimal? InternalValue
        {
            get { return Obj.ClassB_Blood; }
            set { Obj.ClassB_Blood = value; }
        }

        #endregion Obj Properties

        #region Constructors

        /// <summary>
        /// Applies no Required, Min or Max; the manager uses the overload that takes metadata.
        /// </summary>
        public ClassBBloodProperty() : base()
        {
            Init();
        }

        /// <summary>
        /// Init assigns a fresh ObjMetadata, so Required is copied only after it; otherwise the
        /// value would be lost. Min and Max come from the same propMeta.
        /// </summary>
        public ClassBBloodProperty(NumericPropMetadata propMeta) : base()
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
                DisplayName = ProductionsPropertyStrings.EggCountPropertyName_Blood,
                ValueType = DataType.NumericV2,
                Visible = false
            };
        }

        #endregion Constructors

        #region Metadata

        /// <summary>
        /// Static initialisation sets this id before any constructor runs, so Init can use it. The
        /// value comes from EggClassificationMetadataId.
        /// </summary>
        public static readonly string METADATA_ID = EggClassificationMetadataId.ClassB_Blood_METADATA_ID;

        #endregion Metadata
    }
}
