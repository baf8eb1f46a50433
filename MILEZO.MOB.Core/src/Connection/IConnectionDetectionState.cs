namespace MILEZO.MOB.Core.Connection
{
  /// <summary>
  /// this is to tell a transition to adjust some settings depending on the connection state
  /// </summary>
  internal interface IConnectionDetectionState
  {
    /// <summary>
    /// How often the connection is checked while in this state.
    /// </summary>
    int ConnectionDetectionInterval { get; set; }
  }
}
