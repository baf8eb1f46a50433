namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V1
{
    /// <summary>
    /// Version 1 keeps the base light value rules unchanged.
    /// </summary>
    public class CurveLightValueObjectInfoV1 : CurveLightValueObjectInfo { }
}
