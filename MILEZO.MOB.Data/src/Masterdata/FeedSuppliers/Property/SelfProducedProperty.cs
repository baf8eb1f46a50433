/*
 * Boolean property over FeedSupplier.SelfProduced, with localized No and Yes labels for its two
 * states.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property
{
	public class SelfProducedProperty : BaseTypeBooleanObjProperty<FeedSupplier>
	{
		public static readonly string METADATA_ID = "selfproduced";

		/// <summary>
		/// Filled once in the constructor and handed out unchanged through BoolDisplay.
		/// </summary>
		private string[] mBoolDisplay;

		public override string[] BoolDisplay => mBoolDisplay;

		protected override bool? InternalValue
		{
			// Null means no value has been chosen for the record.
			get => Obj.SelfProduced;
			set => Obj.SelfProduced = value;
		}

		public SelfProducedProperty()
		{
			var objectInfo = new FeedSupplierObjectInfoExtensions();

			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				Required = objectInfo.SelfProduced.Required,
				DisplayName = MasterDataPropertyStrings.FeedSupplierPropertyName_SelfProduced,
				ValueType = DataType.Boolean
			};

			// The order is No first and Yes second, which is the label order BoolDisplay returns.
			mBoolDisplay = new[] { DataStrings.BooleanPropertyValue_No, DataStrings.BooleanPropertyValue_Yes };
		}
	}
}
