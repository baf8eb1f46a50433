/*
 * Maps this plugin's numeric error codes to localized messages. A code is accepted only if
 * SharedAssessmentErrorCode defines it, its member name becomes the resource key, and the text is
 * read from the plugin's resource manager. The constructor adds the core error helper to
 * ParentErrorHelper.
 */
using MILEZO.Shared.Core;
using MILEZO.Shared.Core.Error;
using MILEZO.Shared.Plugins.Assessment.Resources;
using System;

namespace MILEZO.Shared.Plugins.Assessment.Error
{
    public class SharedAssessmentErrorHelper : BaseErrorHelper
    {
        public override PlatformType ErrorPlatform => PlatformType.Server;

        public override int Plugin => 15;

        public SharedAssessmentErrorHelper()
        {
            this.ParentErrorHelper.Add(new SharedCoreErrorHelper());
        }

        public override string GetOwnErrorMessage(string name)
        {
            return Resource.ResourceManager.GetString(name);
        }

        public override string GetOwnErrorMessageFromEnumValue(int value)
        {
            // Gaps between the blocks are not defined, so a value such as 52 (after
            // RequiredFarmOrLocation at 51) returns an empty string instead of a lookup.
            if (Enum.IsDefined(typeof(SharedAssessmentErrorCode), value))
            {
                var errorCode = (SharedAssessmentErrorCode)value;
                return this.GetOwnErrorMessage(errorCode.ToString());
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// Codes are grouped in blocks of ten or more; members without an explicit value take the
    /// previous value plus one, so DuplicateAssessment is 101 and DuplicateAnswerGroup is 121.
    /// </summary>
    public enum SharedAssessmentErrorCode
    {
        InvalidQuestionGroup = 0,
        InvalidQuestion = 10,
        InvalidQuestionSelection = 20,
        InvalidQuestionSelectionImage = 30,

        RequiredOrganizationOrFarm = 50,
        RequiredFarmOrLocation,

        InvalidAssessment = 100,
        DuplicateAssessment,
        InvalidAnswer = 110,
        DuplicateAnswer,
        InvalidAnswerGroup = 120,
        DuplicateAnswerGroup,
    }
}
