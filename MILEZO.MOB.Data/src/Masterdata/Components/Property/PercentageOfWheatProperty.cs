/*
 * Hidden numeric property for a component's share of wheat, shown with the Percent unit and
 * precision 1. Its bounds are taken from ComponentObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Plugins.Main.Component;
using System;

namespace MILEZO.MOB.Data.Masterdata.Components.Property
{
    public class PercentageOfWheatProperty : BaseTypeNumericObjProperty<Component>
    {
        public static readonly string METADATA_ID = "percentageofwheat";

        #region Properties
        protected override decimal? InternalValue
        {
            get
            {
                // The decimal goes to and from Obj.PercentageOfWheat unchanged; no scaling between
                // fraction and percent happens here.
                return Obj.PercentageOfWheat;
            }

            set
            {
                Obj.PercentageOfWheat = value;
            }
        }
        #endregion

        public PercentageOfWheatProperty()
        {
            var objInfo = new ComponentObjectInfo();            
            this.Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                Required = objInfo.PercentageOfWheat.Required,
                DisplayName = MasterDataPropertyStrings.ComponentPropertyName_PercentageOfWheat,
                Precision = 1,                
                ValueType = DataType.NumericV2,
                Unit = new Percent(),
                Visible = false
            };
            // The bounds come from objInfo rather than from constants, so editing the shared Min
            // or Max changes the range this property reports without any change in this class.
            this.Min = objInfo.PercentageOfWheat.Min;
            this.Max = objInfo.PercentageOfWheat.Max;
        }

    }
}
