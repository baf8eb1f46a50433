/*
 * Three row states: unchanged, pending changes, or failed upload.
 */
namespace MILEZO.MOB.Core.Grid
{
  public enum RowStatus
  {
    Normal, //狀態正常，無改動
    HasPendingChanges, // 一定有改動，標記整列，保留原始資料狀態
    HasFailedChanges // 此狀態顯示該列資料是upload失敗，要使用者修改內容
  }
}
