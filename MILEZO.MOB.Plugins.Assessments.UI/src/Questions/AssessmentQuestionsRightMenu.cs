/*
 * Builds the right-side slide-out menu for the question screen with two entries, animal weight and
 * credit. InitializeRightMenuOptions wraps both entries in a single row item and subscribes to its
 * click event. A click first closes the right drawer and then forwards the choice to the listener
 * given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Plugins.Assessments.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Common.Controls.RightMenu;

namespace MILEZO.MOB.Plugins.Assessments.UI.Questions
{
    internal class AssessmentQuestionsRightMenu : BaseRightMenu
    {
        /// <summary>
        /// Callback supplied by the owning screen. Each method is called once per matching menu
        /// click, after the drawer has closed.
        /// </summary>
        public interface IAssessmentQuestionsRightMenuListener
        {
            void OnAnimalWeightClicked();
            void OnCreditClicked();
        }
        enum Options
        {
            AnimalWeight,
            Credit
        }
        IAssessmentQuestionsRightMenuListener mListener;

        /// <summary>
        /// Row type for the menu list: the header uses view type 0 and every item uses view type 1,
        /// whatever its position.
        /// </summary>
        class AssessmentQuestionsRightMenuNormalRowItem : RightMenuItem<Options>
        {
            public override int GetHeaderViewType()
            {
                return 0;
            }

            public override int GetItemViewType(int position)
            {
                return 1;
            }
        }

        /// <summary>
        /// Assigned the Credit entry when CreateOptionsMenu is enumerated.
        /// </summary>
        RightMenuRowInfo<Options> mViewType;

        public AssessmentQuestionsRightMenu(Context context,
                                            LayoutInflater inflater,
                                            IAssessmentQuestionsRightMenuListener listener)
            : base(context, inflater)
        {
            mListener = listener;
        }

        /// <summary>
        /// Builds a list with one row that has no header and holds both options. The row's click
        /// event is routed to HandleRowClicked before the list is handed to ListItems.
        /// </summary>
        protected override void InitializeRightMenuOptions()
        {
            List<IRecyclerViewItem> listItems = new List<IRecyclerViewItem>();
            var viewTypeRow = new AssessmentQuestionsRightMenuNormalRowItem();
            viewTypeRow.Header = null;
            // ToList runs the iterator at once, which creates the entries and sets mViewType
            // during initialization.
            viewTypeRow.Items = CreateOptionsMenu().ToList();
            viewTypeRow.RowClicked += HandleRowClicked;
            listItems.Add(viewTypeRow);
            ListItems = listItems;
        }

        protected override void UninitializeRightMenuOptions()
        {
        }

        /// <summary>
        /// Entries are yielded in display order: animal weight first, then credit.
        /// </summary>
        IEnumerable<RightMenuRowInfo<Options>> CreateOptionsMenu()
        {
            yield return new RightMenuRowInfo<Options>
            {
                LeftIconResId = Resource.Drawable.ico_bird_weight,
                Text = AssessmentStrings.QuestionRightMenu_AnimalWeight,
                Value = Options.AnimalWeight,
            };
            yield return mViewType = new RightMenuRowInfo<Options>
            {
                LeftIconResId = Resource.Drawable.ico_credit,
                Text = AssessmentStrings.QuestionRightMenu_Credit,
                Value = Options.Credit,
            };
        }

        /// <summary>
        /// Awaits the drawer close before dispatching, so the listener's action starts only after
        /// the menu has slid away.
        /// </summary>
        async void HandleRowClicked(object sender, RightMenuRowInfo<Options> e)
        {
            // First close the menu slide
            await AppState.Instance.CurrentActivity.CloseDrawerAsync(SlideOutType.Right);
            switch (e.Value)
            {
                case Options.AnimalWeight:
                    mListener.OnAnimalWeightClicked();
                    break;
                case Options.Credit:
                    mListener.OnCreditClicked();
                    break;
                // Reached only by an Options value with no case above. Such a value shows a short
                // toast and calls no listener.
                default:
                    Toast.MakeText(Context, "Not implemented yet.", ToastLength.Short).Show();
                    break;
            }
        }
    }
}
