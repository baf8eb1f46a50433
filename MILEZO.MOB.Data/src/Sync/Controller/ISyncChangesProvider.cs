namespace MILEZO.MOB.Data.Sync.Controller
{
	/// <summary>
	/// 同步Changes提供器，用于提供一个和服务器端进行交互的同步功能，一个同步控制器组件通过不同的引擎可以支持不同的功能，比如资源同步功能、文件同步功能
	/// </summary>
	public interface ISyncChangesProvider
	{
		/// <summary>
		/// 当前数据同步组件的名称
		/// </summary>
		string Name { get; }
		/// <summary>
		/// 同步相关数据管理组件
		/// </summary>
		ISyncChangesManager SyncManager { get; }
	}
}
