namespace MILEZO.MOB.Core.Grid
{
  /// <summary>
  /// Upload status of a single cell; a Failed cell holds back the rows after it.
  /// </summary>
  public enum CellStatus
  {
    Normal = 0, // no process
    Pending = 1, //形成change set
    Executing = 2, // Upload中
    Failed = 3, // 阻塞後面的列
    //追蹤整列狀態
  }

}
