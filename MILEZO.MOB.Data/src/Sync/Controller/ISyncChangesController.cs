using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Sync.Controller
{
	/// <summary>
	/// 和服务器端进行同步的控制器，通过具体实现的对象可以直接进行：更新本地，删除本地，更新远端（服务器端）；
	/// 具体实现方法时根据传入的变更信息判断对应的方法
	/// 这里在具体实现的方法中不判定变更信息合法性(一般是上层调用的时候进行了合法性判断)
	/// </summary>
	public interface ISyncChangesController
	{
		/// <summary>
		/// 通过当前对应的资源Id，进行服务器数据操作
		/// </summary>
		string ResourceId { get; set; }
		/// <summary>
		/// 同步变更数据到服务器
		/// </summary>
		/// <param name="changesInfo"></param>
		/// <param name="detailChangesInfo"></param>
		/// <param name="ct"></param>
		/// <returns></returns>
		Task<MilezoEventArgs> SyncChangesToServer(MasterChangeInfo changesInfo, List<DetailChangeInfo> detailChangesInfo, CancellationToken ct = default(CancellationToken));
		/// <summary>
		/// 通过上下文Id（一般是业务数据的Key值），从远端下载业务数据覆盖本地数据
		/// </summary>
		/// <param name="contextId"></param>
		/// <param name="ct"></param>
		/// <returns></returns>
		Task<MilezoEventArgs> SyncChangesFromServer( string contextId, CancellationToken ct = default(CancellationToken));
		/// <summary>
		/// 在同步数据成功时将该方法内部封装的SQL将作为事务中的一部分在调用者提供的<see cref="DatabaseUnitOfWork"/>上下文中执行（一般用于成功之后更新对应业务数据的同步时间、变更日志状态等）
		/// </summary>
		/// <param name="writableDb"></param>
		/// <param name="changeInfo"></param>
		/// <param name="changeList"></param>
		void PostSyncChangesAction(DatabaseUnitOfWork writableDb, MasterChangeInfo changeInfo, List<DetailChangeInfo> changeList);
		/// <summary>
		/// 获取变更的属性值，一般是变更之后的指定属性值
		/// </summary>
		/// <param name="readableDb"></param>
		/// <param name="changeInfo"></param>
		/// <returns></returns>
		List<IObjProperty> GetPropertyWithChangedData(DatabaseUnitOfWork readableDb, MasterChangeInfo changeInfo);
	}
}
