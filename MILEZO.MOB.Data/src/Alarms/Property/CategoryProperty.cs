/*
 * Exposes AlarmInfo.Category as a read-only enum property over AlarmCategory. InternalValue passes
 * the stored integer through unchanged. The constructor builds a table from the numeric value of
 * each of 28 AlarmCategory members to a label from AlarmCategoryResourceResolver.GetDisplay. The
 * labels therefore come from that resolver rather than from AlarmPropertyStrings, which
 * TypeProperty and StateProperty use.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Enums.ResourceManager;

namespace MILEZO.MOB.Data.Alarms.Property
{
	/// <summary>
	/// メタデータ(Id)
	/// </summary>
	public class CategoryProperty : BaseTypeEnumObjProperty<AlarmInfo, AlarmCategory>
	{
		/// <summary>
		/// メタデータ(Id)
		/// </summary>
		public static readonly string METADATA_ID = "category";

		/// <summary>
		/// 値
		/// </summary>
		protected override int? InternalValue
		{
			// Category is kept as int?, the same integer form the Enums keys below use, so a null
			// category passes through as null.
			get => Obj.Category;
			set => Obj.Category = value;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CategoryProperty()
		{
			// Marked ReadOnly; Visible is not set here, unlike the hidden Id and time properties.
			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = AlarmPropertyStrings.AlarmPropertyName_Category,
				ValueType = DataType.Enum,
				ReadOnly = true
			};
			// Each key is an AlarmCategory cast to int, and each label is computed once, when the
			// property is constructed. For example, an alarm whose Category equals
			// (int)AlarmCategory.Alert pairs with the text GetDisplay(AlarmCategory.Alert)
			// returned at construction. The collection initializer calls Add, so if two listed
			// members shared a numeric value the constructor would throw ArgumentException.
			// AlarmCategory members not listed here have no label entry.
			Enums = new Dictionary<int, string>
			{
                { (int)AlarmCategory.WindSpeed, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.WindSpeed) },
                { (int)AlarmCategory.HouseCO2, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.HouseCO2) },
			    { (int)AlarmCategory.Stock, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.Stock) },
                { (int)AlarmCategory.ProductionPerformance, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.ProductionPerformance) },
                { (int)AlarmCategory.HatchPerformance, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.HatchPerformance) },
                { (int)AlarmCategory.HatchReminder, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.HatchReminder) },
                { (int)AlarmCategory.EggMass, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.EggMass) },
                { (int)AlarmCategory.EggSoldStat, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.EggSoldStat) },
                { (int)AlarmCategory.SpecificGravity, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.SpecificGravity) },
                { (int)AlarmCategory.WaterConsumption, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.WaterConsumption) },
                { (int)AlarmCategory.DeadMortality, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.DeadMortality) },
                { (int)AlarmCategory.ExceedingStandard, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.ExceedingStandard) },
                { (int)AlarmCategory.InitialStock, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.InitialStock) },
                { (int)AlarmCategory.EmergencyNote, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.EmergencyNote) },
			    { (int)AlarmCategory.FeedConsumption, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.FeedConsumption) },
                { (int)AlarmCategory.MetabolizedEnergy, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.MetabolizedEnergy) },
                { (int)AlarmCategory.TotalExcreta, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.TotalExcreta) },
                { (int)AlarmCategory.CatchPreparation, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.CatchPreparation) },
                { (int)AlarmCategory.Shipping, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.Shipping) },
                { (int)AlarmCategory.Alert, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.Alert) },
                { (int)AlarmCategory.Vaccination, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.Vaccination) },
                { (int)AlarmCategory.Treatment, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.Treatment) },
                { (int)AlarmCategory.Culling, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.Culling) },
                { (int)AlarmCategory.SesnorOffRearing, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.SesnorOffRearing) },
                { (int)AlarmCategory.SesnorOffLayer, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.SesnorOffLayer) },
                { (int)AlarmCategory.DelayedVaccination, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.DelayedVaccination) },
                { (int)AlarmCategory.BroilerVaccination, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.BroilerVaccination) },
                { (int)AlarmCategory.DuckVaccination, AlarmCategoryResourceResolver.GetDisplay(AlarmCategory.DuckVaccination) }
			};
			// Min and Max are both 1, the same bounds AccessTypeProperty, TypeProperty and
			// StateProperty set for their enums.
			Min = 1;
			Max = 1;
		}
	}
}
