/*
 * Tells header rows apart from menu rows in the assessment right-menu list.
 */
using Android.Support.V7.Widget;

namespace MILEZO.MOB.Plugins.Assessments.UI.Grades
{
    public enum AssessmentRightMenuViewType
    {
        Header = 0,

        MenuRow = 1
    }
}
