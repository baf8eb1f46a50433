namespace MILEZO.MOB.Data.Sync.Model
{
	/// <summary>
	/// 变更的状态
	/// </summary>
	public enum ChangesStatus
	{
		/// <summary>
		/// 未知状态
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// 上传中状态
		/// </summary>
		Pending = 1,
		/// <summary>
		/// 上传成功
		/// </summary>
		Success = 2,
		/// <summary>
		/// 上传失败
		/// </summary>
		Failed = 3,
		/// <summary>
		/// 正在执行
		/// </summary>
		Executing = 4,
		/// <summary>
		/// 编辑中
		/// </summary>
		Editing = 5,
		/// <summary>
		/// 已取消
		/// </summary>
		Cancelled = 6
	}
}
