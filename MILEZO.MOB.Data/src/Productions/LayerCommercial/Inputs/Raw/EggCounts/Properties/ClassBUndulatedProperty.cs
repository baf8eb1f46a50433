/*
 * Exposes the ClassB_Undulated count of a LayerCommercialEggCount as a numeric, hidden "classb"
 * field. Both constructors run Init first, and the metadata-taking one then copies Required, Min
 * and Max from the given NumericPropMetadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using System;
using MILEZO.MOB.Data.Model;
using LayerCommercialEggCount = MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts.LayerCommercialEggCount;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts.Properties
{
    /// <summary>
    /// Numeric Class B defect field backed by ClassB_Undulated, hidden by default within the
    /// "classb" category.
    /// </summary>
    public class ClassBUndulatedProperty : BaseTypeNumericObjProperty<LayerCommercialEggCount>
    {
        public static readonly string METADATA_ID = global::MILEZO.MOB.Data.Settings.MetadataIds.EggClassificationMetadataId.ClassB_Undulated_METADATA_ID;

        /// <summary>
        /// Reads and writes pass straight through to Obj, so the property keeps no copy of the
        /// value, and a null Obj would throw here.
        /// </summary>
        protected override decimal? InternalValue { get => Obj.ClassB_Undulated; set => Obj.ClassB_Undulated = value; }

        public ClassBUndulatedProperty() : base()
        {
            Init();
        }

        /// <summary>
        /// Metadata must already exist from this(), otherwise setting Required would throw.
        /// </summary>
        public ClassBUndulatedProperty(NumericPropMetadata propMeta) : this()
        {
            Metadata.Required = propMeta.Required;
            // Min and Max are set on the property itself, while Required goes onto Metadata.
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        void Init()
        {
            // Init replaces Metadata as a whole, so calling it again would drop a Required value
            // already copied in.
            Metadata = new ObjMetadata
            {
                Category = "classb",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.EggCountPropertyName_ClassB,
                DisplayName = ProductionsPropertyStrings.EggCountPropertyName_Undulated,
                ValueType = DataType.NumericV2,
                Visible = false
            };
        }

    }
}
