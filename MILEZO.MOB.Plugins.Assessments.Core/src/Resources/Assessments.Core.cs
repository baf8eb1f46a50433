using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace MILEZO.MOB.Plugins.Assessments.Core.Resources
{
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class AssessmentStrings
    {
        static ResourceManager resourceMan;

        static CultureInfo resourceCulture;

        internal AssessmentStrings()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (object.Equals(null, resourceMan))
                {
                    resourceMan = new ResourceManager("MILEZO.MOB.Plugins.Assessments.Core.Resources.AssessmentStrings", typeof(AssessmentStrings).Assembly);
                }
                return resourceMan;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        public static string LeftMenu_Assessment
        {
            get
            {
                return ResourceManager.GetString("LeftMenu_Assessment", resourceCulture);
            }
        }
        public static string OnboardingPage1_Title
        {
            get
            {
                return ResourceManager.GetString("OnboardingPage1_Title", resourceCulture);
            }
        }
        public static string OnboardingPage1_Description
        {
            get
            {
                return ResourceManager.GetString("OnboardingPage1_Description", resourceCulture);
            }
        }
        public static string OnboardingPage2_Title
        {
            get
            {
                return ResourceManager.GetString("OnboardingPage2_Title", resourceCulture);
            }
        }
        public static string OnboardingPage2_Description
        {
            get
            {
                return ResourceManager.GetString("OnboardingPage2_Description", resourceCulture);
            }
        }
        public static string OnboardingPage3_Title
        {
            get
            {
                return ResourceManager.GetString("OnboardingPage3_Title", resourceCulture);
            }
        }
        public static string OnboardingPage3_Description
        {
            get
            {
                return ResourceManager.GetString("OnboardingPage3_Description", resourceCulture);
            }
        }
        public static string OnboardingPage4_Title
        {
            get
            {
                return ResourceManager.GetString("OnboardingPage4_Title", resourceCulture);
            }
        }
        public static string OnboardingPage4_Description
        {
            get
            {
                return ResourceManager.GetString("OnboardingPage4_Description", resourceCulture);
            }
        }
        public static string CardTable_AddButton
        {
            get
            {
                return ResourceManager.GetString("CardTable_AddButton", resourceCulture);
            }
        }
        public static string CardTableSection_InProgress
        {
            get
            {
                return ResourceManager.GetString("CardTableSection_InProgress", resourceCulture);
            }
        }
        public static string CardTableSection_Completed
        {
            get
            {
                return ResourceManager.GetString("CardTableSection_Completed", resourceCulture);
            }
        }
        public static string Info_Title
        {
            get
            {
                return ResourceManager.GetString("Info_Title", resourceCulture);
            }
        }
        public static string Info_StartButton
        {
            get
            {
                return ResourceManager.GetString("Info_StartButton", resourceCulture);
            }
        }
        public static string IncorrectLocationError
        {
            get
            {
                return ResourceManager.GetString("IncorrectLocationError", resourceCulture);
            }
        }
        public static string QuestionGroupNotAvailableError
        {
            get
            {
                return ResourceManager.GetString("QuestionGroupNotAvailableError", resourceCulture);
            }
        }
        public static string Question_Title
        {
            get
            {
                return ResourceManager.GetString("Question_Title", resourceCulture);
            }
        }
        public static string Question_NextBirdButton
        {
            get
            {
                return ResourceManager.GetString("Question_NextBirdButton", resourceCulture);
            }
        }
        public static string Question_DoneButton
        {
            get
            {
                return ResourceManager.GetString("Question_DoneButton", resourceCulture);
            }
        }
        public static string Question_NoteLabel
        {
            get
            {
                return ResourceManager.GetString("Question_NoteLabel", resourceCulture);
            }
        }
        public static string GradeSummary_EditCard
        {
            get
            {
                return ResourceManager.GetString("GradeSummary_EditCard", resourceCulture);
            }
        }
        public static string GradeSummary_BirdListing
        {
            get
            {
                return ResourceManager.GetString("GradeSummary_BirdListing", resourceCulture);
            }
        }
        public static string GradeSummary_TableView
        {
            get
            {
                return ResourceManager.GetString("GradeSummary_TableView", resourceCulture);
            }
        }
        public static string GradeSummary_GraphView
        {
            get
            {
                return ResourceManager.GetString("GradeSummary_GraphView", resourceCulture);
            }
        }
        public static string GradeSummary_BirdNo
        {
            get
            {
                return ResourceManager.GetString("GradeSummary_BirdNo", resourceCulture);
            }
        }
        public static string IncompleteAssessment_Message
        {
            get
            {
                return ResourceManager.GetString("IncompleteAssessment_Message", resourceCulture);
            }
        }
        public static string BirdList_Add
        {
            get
            {
                return ResourceManager.GetString("BirdList_Add", resourceCulture);
            }
        }
        public static string BirdFormat
        {
            get
            {
                return ResourceManager.GetString("BirdFormat", resourceCulture);
            }
        }
        public static string GradeFormat
        {
            get
            {
                return ResourceManager.GetString("GradeFormat", resourceCulture);
            }
        }
        public static string CardTable_NoAssessment
        {
            get
            {
                return ResourceManager.GetString("CardTable_NoAssessment", resourceCulture);
            }
        }
        public static string Onboarding_Skip
        {
            get
            {
                return ResourceManager.GetString("Onboarding_Skip", resourceCulture);
            }
        }
        public static string Onboarding_Start
        {
            get
            {
                return ResourceManager.GetString("Onboarding_Start", resourceCulture);
            }
        }
        public static string IncompleteAssessment_Analysis
        {
            get
            {
                return ResourceManager.GetString("IncompleteAssessment_Analysis", resourceCulture);
            }
        }
        public static string IncompleteAssessment_Continue
        {
            get
            {
                return ResourceManager.GetString("IncompleteAssessment_Continue", resourceCulture);
            }
        }
        public static string IncompleteAssessment_Title
        {
            get
            {
                return ResourceManager.GetString("IncompleteAssessment_Title", resourceCulture);
            }
        }
        public static string Card_DeleteMessage
        {
            get
            {
                return ResourceManager.GetString("Card_DeleteMessage", resourceCulture);
            }
        }
        public static string Credit_PhotoMessage
        {
            get
            {
                return ResourceManager.GetString("Credit_PhotoMessage", resourceCulture);
            }
        }
        public static string Credit_PhotoTitle
        {
            get
            {
                return ResourceManager.GetString("Credit_PhotoTitle", resourceCulture);
            }
        }
        public static string Credit_SourceMessage
        {
            get
            {
                return ResourceManager.GetString("Credit_SourceMessage", resourceCulture);
            }
        }
        public static string Credit_SourceTitle
        {
            get
            {
                return ResourceManager.GetString("Credit_SourceTitle", resourceCulture);
            }
        }
        public static string Credit_Next
        {
            get
            {
                return ResourceManager.GetString("Credit_Next", resourceCulture);
            }
        }
        public static string Credit_HealthAssessmentTool
        {
            get
            {
                return ResourceManager.GetString("Credit_HealthAssessmentTool", resourceCulture);
            }
        }
        public static string Credit_Title
        {
            get
            {
                return ResourceManager.GetString("Credit_Title", resourceCulture);
            }
        }
        public static string QuestionRightMenu_AddNote
        {
            get
            {
                return ResourceManager.GetString("QuestionRightMenu_AddNote", resourceCulture);
            }
        }
        public static string QuestionRightMenu_AnimalWeight
        {
            get
            {
                return ResourceManager.GetString("QuestionRightMenu_AnimalWeight", resourceCulture);
            }
        }
        public static string QuestionRightMenu_Credit
        {
            get
            {
                return ResourceManager.GetString("QuestionRightMenu_Credit", resourceCulture);
            }
        }
        public static string Note_Title
        {
            get
            {
                return ResourceManager.GetString("Note_Title", resourceCulture);
            }
        }
        public static string Question_NotePhoto_Title
        {
            get
            {
                return ResourceManager.GetString("Question_NotePhoto_Title", resourceCulture);
            }
        }
        public static string Question_Note_Title
        {
            get
            {
                return ResourceManager.GetString("Question_Note_Title", resourceCulture);
            }
        }
        public static string Note_PhotoAdded
        {
            get
            {
                return ResourceManager.GetString("Note_PhotoAdded", resourceCulture);
            }
        }
        public static string GradeSummary_ExportPdf
        {
            get
            {
                return ResourceManager.GetString("GradeSummary_ExportPdf", resourceCulture);
            }
        }
        public static string Assessment_ExportPdfEmailSubject
        {
            get
            {
                return ResourceManager.GetString("Assessment_ExportPdfEmailSubject", resourceCulture);
            }
        }
        public static string Assessment_ExportPdf_Error
        {
            get
            {
                return ResourceManager.GetString("Assessment_ExportPdf_Error", resourceCulture);
            }
        }
        public static string Email_Sent
        {
            get
            {
                return ResourceManager.GetString("Email_Sent", resourceCulture);
            }
        }
        public static string Assessment_NoEmailInstall_Error
        {
            get
            {
                return ResourceManager.GetString("Assessment_NoEmailInstall_Error", resourceCulture);
            }
        }
    }
}
