namespace MILEZO.MOB.Plugins.Alarms.Core.Error
{
	/// <summary>
	/// The alarm plugin's own error codes, resolved by AlarmErrorHelper through their names in
	/// AlarmStrings. The plugin raises none of its own; its errors come from the shared and core codes.
	/// </summary>
	public enum AlarmErrorCode
	{
	}
}
