/*
 * Exposes a curve profile's ProductionType as an enum property, stored as a nullable integer. Its
 * required flag comes from CurveProfileObjectInfo, and a fixed table maps four production types to
 * display strings.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.MasterData.CurveProfile;

namespace MILEZO.MOB.Data.CurveProfiles.Property
{
    public class ProductionTypeProperty : BaseTypeEnumObjProperty<CurveProfile, ProductionType>
    {
        public static readonly string METADATA_ID = "productiontype";

        protected override int? InternalValue
        {
            get { return Obj.ProductionType; }
            // The nullable integer is stored unchanged, so a null value is kept.
            set { Obj.ProductionType = value; }
        }

        public ProductionTypeProperty()
        {
            var objInfo = new CurveProfileObjectInfo();

            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.CurveProfilePropertyName_ProductionType,
                ValueType = DataType.Enum,
                Required = objInfo.ProductionType.Required,
            };

            // Only chicken broiler, turkey, ducks and commercial layer have entries; any other
            // ProductionType value has no display string here. The turkey and duck entries use the
            // location broiler display strings.
            Enums = new System.Collections.Generic.Dictionary<int, string>
            {
                { (int)ProductionType.ChickenBroiler, PropertyStrings.LocationPropertyDisplay_Production_ChickenBroiler },
                { (int)ProductionType.Turkey, PropertyStrings.LocationPropertyDisplay_Production_TurkeyBroiler },
                { (int)ProductionType.Ducks, PropertyStrings.LocationPropertyDisplay_Production_DuckBroiler },
                { (int)ProductionType.LayerCommercial, PropertyStrings.LocationPropertyDisplay_Production_LayerCommercial },
            };
        }
    }
}
