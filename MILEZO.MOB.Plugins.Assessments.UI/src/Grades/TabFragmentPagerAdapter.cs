/*
 * Feeds the grade tab pager: one tab per result of the current GradeData. Each tab is titled by
 * that result's question category, and each page is an AssessmentGradePageFragment built from that
 * result.
 */
using Android.Support.V4.App;
using Android.Views;
using Android.Support.V4.View;
using System.Collections.Generic;
using MILEZO.MOB.Plugins.Assessments.Core.Grades;
using Android.Support.V4.Widget;
using System;
using Android.Widget;
using MILEZO.MOB.Common;

namespace MILEZO.MOB.Plugins.Assessments.UI.Grades
{
    class TabFragmentPagerAdapter : FragmentPagerAdapter
    {
        public GradeData Datas { get; internal set; }

        List<string> mTitles;
        List<Android.Support.V4.App.Fragment> mFragments;

        public override int Count
        {
            // Gives zero pages when there is no data or no result list.
            get { return Datas?.Results?.Count ?? 0; }
        }

        public TabFragmentPagerAdapter(FragmentManager fragmentManager) : base(fragmentManager)
        {
            mTitles = new List<string>();
            mFragments = new List<Android.Support.V4.App.Fragment>();
        }

        public override Android.Support.V4.App.Fragment GetItem(int position)
        {
            // FragmentPagerAdapter keeps fragments it has already made under their item id, so each
            // data load gets new item ids (GetItemId) and every page is made again (GetItemPosition).
            return AssessmentGradePageFragment.NewInstance(Datas.Results[position]);
        }

        /// <summary>
        /// With a hash of 5 and position 2 the id is (5 &lt;&lt; 16) + 2 = 327682; positions below
        /// 65536 stay in the low bits, so ids within one data set never collide.
        /// </summary>
        public override long GetItemId(int position) => ((long)(Datas?.GetHashCode() ?? 0) << 16) + position;

        /// <summary>
        /// PositionNone marks every existing page as gone on NotifyDataSetChanged, so the pager
        /// asks GetItem again for each page.
        /// </summary>
        public override int GetItemPosition(Java.Lang.Object @object) => PositionNone;

        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            return new Java.Lang.String(Datas.Results[position].QuestionCategory);
        }
    }
}
