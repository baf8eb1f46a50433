using MILEZO.MOB.Data.ChangedResources;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using System.Collections.Generic;
using System.Net.Http;

namespace MILEZO.MOB.Data.Sync.Controller
{
	/// <summary>
	/// 同步数据管理器，用于进行数据同步管理工作，具体到资源Id（比如Module:201201），一个具体的控制器对象会继承该接口，提供实际的操作方法API
	/// </summary>
	public interface ISyncChangesManager
	{
		/// <summary>
		/// 获取当前同步控制器组件所支持的业务模块资源的Id（即：有几个子模块支持同步）
		/// </summary>
		/// <returns></returns>
		List<string> GetSupportedResourceIds();
		/// <summary>
		/// 通过业务模块的资源的Id获取该业务模块的同步控制器，进行实际的变更上传服务器、从服务器下载变更的数据、文件操作等
		/// </summary>
		/// <returns></returns>
		ISyncChangesController GetSyncController(string resourceId);
		/// <summary>
		/// 传入上下文类型和业务数据Key值，刷新对应资源Id的业务数据为服务器的最新业务数据
		/// </summary>
		/// <param name="writableDb"></param>
		/// <param name="resourceId"></param>
		/// <param name="contextId"></param>
		/// <returns></returns>
		bool RefreshResourceData(DatabaseUnitOfWork writableDb, string contextId, string resourceId);
		/// <summary>
		/// 获取详细同步日志需要展示的属性(描述信息等)
		/// </summary>
		/// <returns></returns>
		List<IObjProperty> GetDetailSyncLogProperty(DatabaseUnitOfWork readableDb, MasterChangeInfo changesInfo);
		/// <summary>
		/// 通过上下文类型和Key值获取对应的变更ITEM列表
		/// </summary>
		/// <param name="readableDb"></param>
		/// <param name="contextType"></param>
		/// <param name="contextId"></param>
		/// <returns></returns>
		List<ChangedResourceItem> GetChangedResourceItemByContext(DatabaseUnitOfWork readableDb, ResourceContextType contextType, string contextId);
	}
}
