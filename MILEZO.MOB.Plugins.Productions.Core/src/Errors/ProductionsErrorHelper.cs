using MILEZO.MOB.Error;
using MILEZO.MOB.Plugins.Productions.Core.Resources;

namespace MILEZO.MOB.Plugins.Productions.Core.Errors {

    /// <summary>
    /// This is the error helper for all productions plug in.
    /// </summary>
    public class ProductionsErrorHelper : BaseMilezoErrorHelper {

        /// <summary>
        /// The preset error platform. Needs to be override.
        /// </summary>
        public override Shared.Core.PlatformType ErrorPlatform => Shared.Core.PlatformType.Mobile;

        /// <summary>
        /// The preset plugin. Needs to be override.
        /// </summary>
        public override int Plugin => 9;

        /// <summary>
        /// Class constructor.
        /// </summary>
        public ProductionsErrorHelper() {
            // Parent helpers are added here so that error names and codes not defined for
            // productions can still be resolved by the shared and core helpers.
            this.ParentErrorHelper.Add(new Shared.Core.Error.SharedCoreErrorHelper());
            this.ParentErrorHelper.Add(new MOB.Core.Error.CoreErrorHelper());
        }

        /// <summary>
        /// Gets the description of the error message of the error helper.
        /// </summary>
        /// <param name="name">
        /// The name of the error message.
        /// </param>
		/// <returns>The Error Message for the given ErrorName</returns>
		public override string GetOwnErrorMessage(string name) {
            // Returns null when the resource file has no entry for the name, so a caller must not
            // assume a message is always found.
            return ProductionsStrings.ResourceManager.GetString(name);
        }

        /// <summary>
        /// Gets the description of the error message of the error helper.
        /// </summary>
        /// <param name="value">
        /// The value of the error message.
        /// </param>
		/// <returns>The Error Message for the given ErrorName</returns>
		public override string GetOwnErrorMessageFromEnumValue(int value) {
            // Only values defined in ProductionsErrorCode are looked up, because casting an
            // undefined int would give a numeric name that matches no resource entry.
            if (System.Enum.IsDefined(typeof(ProductionsErrorCode), value)) {
                var ename = (ProductionsErrorCode)value;
                return this.GetOwnErrorMessage(ename.ToString());
            }
            // An undefined code yields an empty string rather than null, so callers can tell "not
            // ours" apart from a missing resource text.
            return string.Empty;
        }
    }
}
