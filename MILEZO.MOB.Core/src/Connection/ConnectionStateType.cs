namespace MILEZO.MOB.Core.Connection
{
  /// <summary>
  /// Connection lifecycle states; the comment above each value lists the states it may move to.
  /// </summary>
  public enum ConnectionStateType
  {
    /// <summary>輕鬆便利的旅程由此啟程拉~</summary>
    // 可以前往 
    // Initialize
    // Connecting
    Idle,

    /// <summary>正式開始並準備連線</summary>
    // 可以前往 
    // Connectiong 開始嘗試網路連線
    // DataLoading 不使用認證直接進入資料下載模式
    // DemoDataLoading 不使用認證直接進入 demo 模式
    // Disconnecting 中斷ㄌ啦啦啦
    Initialize,

    /// <summary>連線中</summary>
    // 可以前往
    // 進入認證流程中，取得認證結果
    //   PreDataLoading 篤噠，認證成功了
    //   PreDataLoadingIdle 潰ㄅㄤ，認證失敗了，定時檢查中
    // 或自行中斷
    // Disconnecting 捨棄拉~~
    Connecting,

    /// <summary>事前資料下載中</summary>
    // 在開始下載資料前必須載入必須的資料，原則上是載入最精簡的基礎資料
    // 可以前往
    // DataLoading 如果有讀到需要的資料就進入下載作業
    // PreDataLoadingIdle 載入資料錯誤，進入定時檢查
    // Disconnecting 中斷嘿咻~
    PreDataLoading,

    /// <summary>事前資料下載等待中</summary>    
    // 處於下載等待週期，定時檢查連線線連線
    // ※ 由於離線顯示狀態仍需載入後續資料，因此保留此狀態，
    //   並在此狀態結束時才判斷離線狀態給畫面
    // 可以前往
    // Connecting 時間到了，要開始工作了
    // Disconnecting 中斷屁屁
    PreDataLoadingIdle,

    /// <summary>資料下載中</summary>    
    // 處於定期檢查網路及下載資料的狀態，比對網路狀態可以轉換成
    // ConnectedOnline 
    // ConnectedOffline
    // 可以前往
    // Disconnecting 捷運公司播放：我們就到此為止
    DataLoading,

    /// <summary>連線中，線上</summary>
    // 可以前往
    //   ConnectedOfflie 斷線拉
    //   DataLosding 恢復資料下載功能
    // 或自行中斷
    //   Disconnecting 隨便拉
    ConnectedOnline,

    /// <summary>連線中，離線</summary>
    // 可以前往
    //   ConnectedOnline 恢復線上模式了
    // 或自行中斷
    //   Disconnecting 隨便拉
    ConnectedOffline,

    /// <summary>中斷中</summary>    
    // 退出時系統重新啟動之前，由其他階段進入此程序
    Disconnecting,

    /// <summary>Demo線上</summary>
    DemoOnline,

    /// <summary>Demo Log In中</summary>
    DemoDataLoading
  }
}
