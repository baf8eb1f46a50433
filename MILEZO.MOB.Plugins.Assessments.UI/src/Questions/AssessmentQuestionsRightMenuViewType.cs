/*
 * View types for the question screen's right-menu list, where section headers are 0 and menu rows
 * are 1.
 */
using Android.Content;
using Android.Views;
using Android.Widget;

using Android.Support.V7.Widget;

using MILEZO.MOB.Plugins.Assessments.Core;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.Assessments.UI.Questions
{
    public enum AssessmentQuestionsRightMenuViewType
    {
        Header = 0,

        MenuRow = 1
    }

}
