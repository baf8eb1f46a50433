namespace MILEZO.MOB.Core.ResourcesData.Sectioned
{
    public class SectionedConfig
    {
        /// <summary>
        /// Default config object.
        /// </summary>
        public static SectionedConfig Default = new SectionedConfig { CountEmptySection = true };

        /// <summary>
        /// Count row of empty section.
        /// </summary>
        public bool CountEmptySection { get; set; }
    }

}
