/*
 * Offers a predefined sequence of product numbers as option values, reported with the List data
 * type.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Masterdata.Components.Property
{
	public class ExampleProductNumbersProperty : BaseProperty
	{
		protected IEnumerable<string> PredefinedProductNumbers { get; }

		public override string GetDataTypeValue()
		{
			return DataTypeValue.List;
		}

		public override object GetOptionValues()
		{
			return PredefinedProductNumbers;
		}
	}
}
