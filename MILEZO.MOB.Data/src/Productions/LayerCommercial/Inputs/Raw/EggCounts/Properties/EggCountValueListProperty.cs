/*
 * Exposes the EggCountValueList string of a LayerCommercialEggCount as a hidden String property;
 * unlike the classb properties, it sets no category or display names.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;
using MILEZO.MOB.Data.Model;
using LayerCommercialEggCount = MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts.LayerCommercialEggCount;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts.Properties
{
    public class EggCountValueListProperty : BaseTypeStringObjProperty<LayerCommercialEggCount>
    {
        public static readonly string METADATA_ID = "eggcountvaluelist";

        /// <summary>
        /// Reads and writes go straight to Obj.EggCountValueList, so setting the property replaces
        /// the whole stored string.
        /// </summary>
        protected override string InternalValue { get => Obj.EggCountValueList; set => Obj.EggCountValueList = value; }

        public EggCountValueListProperty() : base()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,              
                ValueType = DataType.String,
                Visible = false
            };
        }

    }
}
