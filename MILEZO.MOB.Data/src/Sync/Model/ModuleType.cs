namespace MILEZO.MOB.Data.Sync.Model
{
	/// <summary>
	/// 模块的类型
	/// </summary>
	public enum ModuleType
	{
		/// <summary>
		/// 未定义的模块类型
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// 用户模块
		/// </summary>
		User = 1,
		/// <summary>
		/// 组织模块
		/// </summary>
		Organization = 2,
		/// <summary>
		/// 农场模块
		/// </summary>
		Farm = 3,
		/// <summary>
		/// 鸡舍模块
		/// </summary>
		House = 4,
		/// <summary>
		/// 鸡料塔模块
		/// </summary>
		Silo = 5,
		/// <summary>
		/// 肉鸡模块
		/// </summary>
		ChickenBroiler = 6,
		/// <summary>
		/// 火鸡模块
		/// </summary>
		TurkeyBroiler = 7,
		/// <summary>
		/// 鸭子模块
		/// </summary>
		DuckBroiler = 8,
		/// <summary>
		/// 产蛋鸡模块
		/// </summary>
		LayerCommercial = 9,
		/// <summary>
		///  风险评估
		/// </summary>
		Assessment = 10
	}
}
