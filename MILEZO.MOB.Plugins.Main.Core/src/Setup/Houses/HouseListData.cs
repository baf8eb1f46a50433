/*
 * Holds what the house list screen edits: the location objects with their change tracking, and a
 * matching list of display rows. The constructor creates both lists empty, so callers can add to
 * them without null checks. HouseListLocationModel's copy constructor copies every field, which
 * GetDataCopy relies on.
 */
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data.Locations;
using MILEZO.Shared.Core.Enums;
using System.Collections.Generic;

namespace MILEZO.MOB.Plugins.Main.Core.Setup.Houses
{
	public class HouseListData
	{
		public CrudObjData<Location> CrudObjDatas { get; set; }

		public List<HouseListLocationModel> Models { get; set; }

		public HouseListData()
		{
			CrudObjDatas = new CrudObjData<Location>();
			Models = new List<HouseListLocationModel>();
		}
	}

	public class HouseListLocationModel
	{
		public string Id { get; set; }

		public string Name { get; set; }

		public ProductionType? ProductionType { get; set; }

		/// <summary>
		/// display only
		/// </summary>
		public string ProductionTypeName { get; set; }

		public int? Priority { get; set; }

		public bool IsBFNIntegrated { get; set; }

		public HouseListLocationModel() { }

		public HouseListLocationModel(HouseListLocationModel model)
		{
			Id = model.Id;
			Name = model.Name;
			ProductionType = model.ProductionType;
			ProductionTypeName = model.ProductionTypeName;
			Priority = model.Priority;
			IsBFNIntegrated = model.IsBFNIntegrated;
		}
	}
}
