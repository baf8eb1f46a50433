/*
 * Decimal property for a Component's percentage of wheat.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Component;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.Components.Property
{
	public class PercentageOfWheatProperty : BaseTypeDecimalObjProperty<Component>
	{
		public static readonly string METADATA_ID = "percentageofwheat";

		protected override decimal? InternalValue
		{
			get => Obj.PercentageOfWheat;
		    set => Obj.PercentageOfWheat = value;
		}

		public PercentageOfWheatProperty()
		{
			var objectInfo = new ComponentObjectInfo();

			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = MasterDataPropertyStrings.ComponentPropertyName_PercentageOfWheat,
				Required = objectInfo.PercentageOfWheat.Required,
				ValueType = DataType.Decimal,
			};

			// The bounds are fixed at 0 and 100 here, not read from ComponentObjectInfo, which
			// supplies only the required flag. A value such as 12.5 lies inside them.
			Min = 0.00m;
			Max = 100.00m;
		}
	}
}
