/*
 * Copies bundled app assets into a folder on disk. The list of assets comes from a text file in
 * the assets that names one relative asset path per line. CopyAssetFolder reads that list, creates
 * each target's parent folder, and passes each path to CopyAsset. CopyAsset streams the asset's
 * bytes into a file at the same relative path under the target root.
 */
using System;
using System.IO;
using Android.Content.Res;
using MOB.Common.Util;

namespace MILEZO.MOB.UI.Helper
{
    public static class AssetManagerHelper
    {
        /// <summary>
        /// Returns an empty string on success, or the exception message from the first failure.
        /// When a copy fails, files copied before it stay on disk and the remaining lines are not
        /// processed.
        /// </summary>
        public static string CopyAssetFolder(AssetManager assetManager, string assetFileListPath, string toPath)
        {
            //read the asset file list
            try
            {
                using (var stream = assetManager.Open(assetFileListPath))
                {
                    if (stream != null)
                    {
                        using (var reader = new System.IO.StreamReader(stream))
                        {
                            string line;
                            while ((line = reader.ReadLine()) != null)
                            {
                                //if the parent folder of target file not exist
                                var targetFilePath = Path.Combine(toPath, Path.GetDirectoryName(line));
                                // For a list line such as "data/a.json" with toPath "out", this
                                // makes sure "out/data" exists before the file is written into it.
                                if (!Directory.Exists(targetFilePath))
                                {
                                    Directory.CreateDirectory(targetFilePath);
                                }

                                //save file
                                CopyAsset(assetManager, line, Path.Combine(toPath, line));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                D.LogW(ex.Message);
                return ex.Message;
            }

            return string.Empty;
        }

        private static void CopyAsset(AssetManager assetManager, string fromAssetPath, string toPath)
        {
            // FileShare.None holds the target file exclusively while the asset bytes are copied
            // into it.
            using (var targetFile = new FileStream(toPath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
            {
                using (var asset = assetManager.Open(fromAssetPath))
                {
                    asset.CopyTo(targetFile);
                }
            }
        }
    }
}
