/*
 * Copies the bundled assessment data folder from the app assets into a target directory, first
 * deleting any existing copy there so that the result holds only what the current assets contain.
 */
using System;
using System.IO;
using Android.Content.Res;
using MILEZO.MOB.Plugins.Assessments.Core.Helper;
using MILEZO.MOB.Plugins.Assessments.Core.Mock;
using MILEZO.MOB.UI.Helper;

namespace MILEZO.MOB.Plugins.Assessments.UI.Helper
{
    public class AssessmentFilesHelper : IAssessmentFilesHelper
    {
        private readonly AssetManager mAssetManager;

        public AssessmentFilesHelper(AssetManager assetManager)
        {
            mAssetManager = assetManager;
        }
        public string PackageFiles(string toPath)
        {
            string response = string.Empty;

            try
            {
                string oFileList = AssessmentDataJson.DATA_FOLDER + AssessmentDataJson.DATA_FILE_LIST;
                string jsonPath = Path.Combine(toPath, AssessmentDataJson.DATA_FOLDER);

                // Delete folders when exist, which will be overwrite.
                if (Directory.Exists(jsonPath))
                    Directory.Delete(jsonPath, true);

                response = AssetManagerHelper.CopyAssetFolder(mAssetManager, oFileList, toPath);
            }
            catch (Exception ex)
            {
                // Any failure, including one during the delete, is returned as the exception
                // message in place of the copy result, so callers get a string either way and
                // cannot tell an error from a result by its type.
                return ex.Message;
            }

            return response;
        }
    }
}
