namespace MILEZO.Shared.Core.Reference
{
    public static class DataConstants
    {
        /// <summary>
        /// Metadata category of the daily input properties.
        /// </summary>
        public static string METADATA_INPUTCATEGORY => "dailyinput";
    }
}
