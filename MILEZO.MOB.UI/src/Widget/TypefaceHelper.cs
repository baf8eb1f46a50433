/*
 * Maps a font family name and text style to a typeface loaded from the app's assets. GetTypeFace
 * recognises only the OpenSans family, ignoring case, and picks one bundled file per style
 * combination. It then goes through GetSingleton, so each file is read from assets once and reused
 * afterwards.
 */
using Android.Content.Res;
using Android.Graphics;
using System.Collections.Generic;

namespace MILEZO.MOB.UI.Widget
{
    public static class TypefaceHelper
    {
        /// <summary>
        /// Keyed by asset path; entries are never removed, so each loaded typeface lives as long as
        /// this static class.
        /// </summary>
        private static Dictionary<string, Typeface> sTypefaces = new Dictionary<string, Typeface>();

        public static Typeface GetTypeFace(AssetManager assets, string fontFamily, TextStyle textStyle)
        {
            if (string.IsNullOrEmpty(fontFamily) == false)
            {
                // Lower-casing means "OpenSans" and "OPENSANS" both match; any other family falls
                // through to the null return.
                if (fontFamily.ToLowerInvariant() == "opensans")
                {
                    string fontAssetName = string.Empty;
                    switch (textStyle)
                    {
                        case TextStyle.Normal:
                            fontAssetName = "Fonts/OpenSans-Regular.ttf";
                            break;
                        case TextStyle.Italic:
                            fontAssetName = "Fonts/OpenSans-Italic.ttf";
                            break;
                        case TextStyle.SemiBold:
                            fontAssetName = "Fonts/OpenSans-Semibold.ttf";
                            break;
                        // Combined styles are matched as exact values, so Italic | Bold picks the
                        // bold italic file, while any combination without a case of its own gets
                        // the regular file from the default branch.
                        case TextStyle.Italic | TextStyle.SemiBold:
                            fontAssetName = "Fonts/OpenSans-SemiboldItalic.ttf";
                            break;
                        case TextStyle.Bold:
                            fontAssetName = "Fonts/OpenSans-Bold.ttf";
                            break;
                        case TextStyle.Italic | TextStyle.Bold:
                            fontAssetName = "Fonts/OpenSans-BoldItalic.ttf";
                            break;
                        case TextStyle.ExtraBold:
                            fontAssetName = "Fonts/OpenSans-ExtraBold.ttf";
                            break;
                        case TextStyle.Italic | TextStyle.ExtraBold:
                            fontAssetName = "Fonts/OpenSans-ExtraBoldItalic.ttf";
                            break;
                        default:
                            fontAssetName = "Fonts/OpenSans-Regular.ttf";
                            break;
                    }

                    return GetSingleton(assets, fontAssetName);
                }
            }
            // Null also comes back for a null or empty family, and callers assign it straight to
            // their Typeface.
            return null;
        }

        private static Typeface GetSingleton(AssetManager mgr, string file)
        {
            // On a miss the file is loaded and stored, so later calls for the same path return the
            // same instance.
            if (sTypefaces.ContainsKey(file))
            {
                return sTypefaces[file];
            }
            else
            {
                var tmp = Typeface.CreateFromAsset(mgr, file);
                sTypefaces[file] = tmp;
                return tmp;
            }
        }
    }
}
