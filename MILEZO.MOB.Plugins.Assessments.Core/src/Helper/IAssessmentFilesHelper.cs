/*
 * Contract for packaging files into a given path, returning a string.
 */
namespace MILEZO.MOB.Plugins.Assessments.Core.Helper
{
    public interface IAssessmentFilesHelper
    {
        string PackageFiles(string toPath);
    }
}
