/*
 * Holds the display state of one daily input row in an overview day card: input type, metadata id,
 * icon, title, whether it is gender based and editable, and two paired slots of expected and
 * actual values with their icons and visibility flags.
 */
namespace MILEZO.MOB.Plugins.Productions.Core.Overview
{
    public class ProductionsOverviewDailyInputModel
    {
        public DailyInputs.DailyInputType InputType { get; set; }
        public string MetadataId { get; set; }
        public string Icon { get; set; }
        public string InputTitle { get; set; }
        public bool IsGenderBased { get; set; }
        public bool Editable { get; set; }

        /// <summary>
        /// Derived from the text, not set directly: null and empty strings both count as having no
        /// expected value.
        /// </summary>
        public bool HasExpectedValue1 => !string.IsNullOrEmpty(ExpectedValue1);
        public bool HasExpectedValue2 => !string.IsNullOrEmpty(ExpectedValue2);
        public string ExpectedValueIcon1 { get; set; }
        public string ExpectedValueIcon2 { get; set; }
        public string ExpectedValue1 { get; set; }
        public string ExpectedValue2 { get; set; }

        /// <summary>
        /// These flags are set independently of the ActualValue text and are not derived from it.
        /// </summary>
        public bool HasUserInput1 { get; set; }
        public bool HasUserInput2 { get; set; }

        /// <summary>
        /// The Show flags are plain settable values, independent of whether the matching value
        /// strings are filled.
        /// </summary>
        public bool ShowExpectedIcon1 { get; set; }
        public bool ShowExpectedIcon2 { get; set; }
        public bool ShowExpectedValue1 { get; set; }
        public bool ShowExpectedValue2 { get; set; }
        public bool ShowActualIcon1 { get; set; }
        public bool ShowActualIcon2 { get; set; }
        public bool ShowActualValue1 { get; set; }
        public bool ShowActualValue2 { get; set; }
        public string ActualValueIcon1 { get; set; }
        public string ActualValueIcon2 { get; set; }
        public string ActualValue1 { get; set; }
        public string ActualValue2 { get; set; }
    }
}
