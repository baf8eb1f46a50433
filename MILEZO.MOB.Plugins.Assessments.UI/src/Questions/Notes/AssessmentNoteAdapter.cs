/*
 * Feeds the note pager exactly one page fragment and keeps that page's data in step with the
 * adapter's Data, so that a change of data refreshes the existing page without replacing it.
 */
namespace MILEZO.MOB.Plugins.Assessments.UI.Questions.Notes
{
	using Android.Support.V4.App;
	using MILEZO.MOB.UI;
	using MILEZO.MOB.UI.Common;
	using Core.Questions.Notes;

	internal class AssessmentNoteAdapter : FixedFragmentStatePagerAdapter
	{
		private AssessmentNoteData mData;

		public AssessmentNoteData Data
		{
			get
			{
				return mData;
			}
			set
			{
				// Only a new reference triggers NotifyDataSetChanged; changes made inside the same
				// object do not.
				if (mData != value)
				{
					mData = value;
					NotifyDataSetChanged();
				}
			}
		}

		public AssessmentNoteAdapter(BaseFragment parent, AssessmentNoteData data) : base(parent.ChildFragmentManager)
		{
			this.mData = data;
		}

		/// <summary>
		/// On NotifyDataSetChanged each existing page is given the current Data, and returning 0
		/// keeps it at the only position.
		/// </summary>
		public override int GetItemPosition(Java.Lang.Object objectValue)
		{
			var fragment = objectValue as AssessmentNotePageFragment;

			fragment.Data = Data;

			return 0;
		}

		public override Fragment GetItem(int position)
		{
			var fragment = AssessmentNotePageFragment.NewInstance(position, mData);

			fragment.Data = mData;

			return fragment;
		}

		public override Java.Lang.Object InstantiateItem(Android.Views.ViewGroup container, int position)
		{
			// Pages the base adapter restores from saved state are handed the current Data too.
			var fragment = base.InstantiateItem(container, position) as AssessmentNotePageFragment;

			fragment.Data = Data;

			return fragment;
		}

		public override int Count => 1;
	}
}
