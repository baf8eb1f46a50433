/*
 * Exposes a location's production type as an enum property that is visible by default and labels
 * four production types with location resource strings.
 */
using System;
using System.Collections.Generic;
using MILEZO.Shared.Plugins.Main.Location;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Locations.Property
{
    public class ProductionTypeProperty : BaseTypeEnumObjProperty<Location, Shared.Core.Enums.ProductionType>
    {
        /// <summary>
        /// The key that identifies this property in its metadata Id and Name.
        /// </summary>
        public static readonly string METADATA_ID = "productiontype";

        //
        // --- PROPERTIES ------------------------------------------
        //

        protected override int? InternalValue
        {
            // Reads and writes the location's ProductionType as a nullable int.
            get { return Obj.ProductionType; }
            set { Obj.ProductionType = value; }
        }

        //
        // --- CONSTRUCTOR -----------------------------------------
        //

        public ProductionTypeProperty() : base()
        {
            // The required flag comes from the shared location object info; Visible is not set, so
            // it stays at its default.
            var metdata = new LocationObjectInfo();
            this.Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.LocationPropertyName_ProductionType,
                ValueType = DataType.Enum,
                Required = metdata.ProductionType.Required,
            };

            // Convert.ToInt32 gives each enum member's underlying number as its key; Add throws on
            // a duplicate key, and values outside these four have no label.
            this.Enums = new Dictionary<int, string>();
            this.Enums.Add(Convert.ToInt32(Shared.Core.Enums.ProductionType.ChickenBroiler), PropertyStrings.LocationPropertyDisplay_Production_ChickenBroiler);
            this.Enums.Add(Convert.ToInt32(Shared.Core.Enums.ProductionType.Turkey), PropertyStrings.LocationPropertyDisplay_Production_TurkeyBroiler);
            this.Enums.Add(Convert.ToInt32(Shared.Core.Enums.ProductionType.Ducks), PropertyStrings.LocationPropertyDisplay_Production_DuckBroiler);
            this.Enums.Add(Convert.ToInt32(Shared.Core.Enums.ProductionType.LayerCommercial), PropertyStrings.LocationPropertyDisplay_Production_LayerCommercial);
        }
    }
}
