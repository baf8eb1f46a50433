namespace MILEZO.MOB.Data.Sync.Model
{
	/// <summary>
	/// 同步日志的变更子类型
	/// </summary>
	public enum ChangesSubType
	{
		/// <summary>
		/// Create is 0, so an unset subtype reads as Create.
		/// </summary>
		Create = 0,
		Update = 1,
		Delete = 2
	}
}
