/*
 * Exposes a Location's EquipmentType as a required enum property stored as a nullable int.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Enums;
using System;
using System.Collections.Generic;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Property
{
    public class EquipmentTypeProperty : BaseTypeEnumObjProperty<Location, EquipmentType>
    {
        public static readonly string METADATA_ID = "equipmenttype";

        protected override int? InternalValue
        {
            get
            {
                // Passes the raw int through in both directions, so a value missing from Enums is
                // still stored and read back unchanged.
                return Obj.EquipmentType;
            }
            set
            {
                Obj.EquipmentType = value;
            }
        }

        public EquipmentTypeProperty()
        {
            LocationObjectInfo locationMetadata = new LocationObjectInfo();

            // Required is fixed to true here, while every other Location property that sets
            // Required takes it from LocationObjectInfo.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.LocationPropertyName_EquipmentType,
                ValueType = DataType.Enum,
                Required = true
            };

            // All five keys are Layer members of EquipmentType, each cast to int. A stored
            // equipment type outside these five has no display entry.
            Enums = new Dictionary<int, string>
            {
                { (int)EquipmentType.LayerCage, PropertyStrings.LocationPropertyDisplay_Equipment_Layer_Cage},
                { (int)EquipmentType.LayerSlats, PropertyStrings.LocationPropertyDisplay_Equipment_Layer_Slats},
                { (int)EquipmentType.LayerFloor, PropertyStrings.LocationPropertyDisplay_Equipment_Layer_Floor},
                { (int)EquipmentType.LayerCombinedAviary, PropertyStrings.LocationPropertyDisplay_Equipment_Layer_Combined_Aviary},
                { (int)EquipmentType.LayerAviary, PropertyStrings.LocationPropertyDisplay_Equipment_Layer_Aviary },
            };
        }
    }
}
