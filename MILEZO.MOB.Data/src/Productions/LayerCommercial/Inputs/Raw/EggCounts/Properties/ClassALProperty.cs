/*
 * Numeric descriptor that reads and writes the record's ClassA_L count. It sits in the Class A
 * category and is not visible.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using System;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts.Properties
{
    public class ClassALProperty : BaseTypeNumericObjProperty<LayerCommercialEggCount>
    {
        #region Obj Properties

        protected override decimal? InternalValue
        {
            get { return Obj.ClassA_L; }
            set { Obj.ClassA_L = value; }
        }

        #endregion Obj Properties

        #region Constructors

        /// <summary>
        /// With this constructor, Required, Min and Max keep whatever Init and the base leave. The
        /// manager uses the metadata overload instead.
        /// </summary>
        public ClassALProperty() : base()
        {
            Init();
        }

        /// <summary>
        /// Init must run first because it assigns a new ObjMetadata, which would overwrite a
        /// Required value set earlier. Min and Max are then copied from the same supplied metadata.
        /// </summary>
        public ClassALProperty( NumericPropMetadata propMeta) : base()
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
                Category = "classa",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.EggCountPropertyName_ClassA,
                DisplayName = ProductionsPropertyStrings.EggCountPropertyName_L,
                ValueType = DataType.NumericV2,
                Visible = false
            };
        }

        #endregion Constructors

        #region Metadata

        /// <summary>
        /// A static readonly field is initialised before any instance is built, so Init always sees
        /// this id. The value comes from the shared EggClassificationMetadataId set.
        /// </summary>
        public static readonly string METADATA_ID = EggClassificationMetadataId.ClassA_L_METADATA_ID;

        #endregion Metadata
    }
}
