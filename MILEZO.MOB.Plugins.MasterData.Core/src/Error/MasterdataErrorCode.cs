namespace MILEZO.MOB.Plugins.MasterData.Core.Error
{
	/// <summary>
	/// The master-data plugin's own error codes, resolved by MasterdataErrorHelper through their names
	/// in MasterDataStrings. The plugin raises none of its own; its errors come from the shared and core
	/// codes.
	/// </summary>
	public enum MasterdataErrorCode
	{
	}
}
