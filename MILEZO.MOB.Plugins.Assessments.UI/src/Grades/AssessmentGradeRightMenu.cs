/*
 * Builds the right slide-out menu of the grade summary screen, with four options: edit card, bird
 * listing, view type and PDF export. A tap first closes the drawer and is then forwarded to the
 * listener. The view-type row is kept in a field so its icon and text can be switched between
 * table and graph. InitializeRightMenuOptions sets that row from the stored application setting,
 * and later calls to UpdateViewType change it in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Common.Controls.RightMenu;
using MILEZO.MOB.Plugins.Assessments.Core.Resources;

namespace MILEZO.MOB.Plugins.Assessments.UI.Grades
{
	internal class AssessmentGradeRightMenu : BaseRightMenu
	{
		private enum Options
		{
			EditCard,
			BirdListing,
			ViewType,
			ExportPdf
		}

		/// <summary>
		/// Row group that reports view type 0 for its header and 1 for every item position, so the
		/// list treats headers and rows as distinct view types.
		/// </summary>
		private class AssessmentRightMenuNormalRowItem : RightMenuItem<Options>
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

		public interface IAssessmentRightMenuListener
		{
			void OnEditCardClicked();
			void OnBirdListingClicked();
			void OnViewTypeClicked();
			void OnExportPdfClicked();
		}

		private IAssessmentRightMenuListener mListener;
		private ApplicationSettings mAppSettings;
		private RightMenuRowInfo<Options> mViewType;

		public AssessmentGradeRightMenu(Context context, 
			LayoutInflater inflater, 
			IAssessmentRightMenuListener listener,
			ApplicationSettings appSettings)
			: base(context, inflater)
		{
			mListener = listener;
			mAppSettings = appSettings;
		}

		protected override void InitializeRightMenuOptions()
		{
			var listItems = new List<IRecyclerViewItem>();
			// ToList runs the lazy CreateOptionMenu iterator to the end, and that run assigns
			// mViewType; the UpdateViewType call below depends on this.
			var normalItem = new AssessmentRightMenuNormalRowItem
			{
				Header = null,
				Items = CreateOptionMenu().ToList()
			};
			normalItem.RowClicked += HandleRowClicked;
			listItems.Add(normalItem);
			// The stored integer setting is cast to the enum, so the row starts with the saved
			// table or graph label.
			UpdateViewType((AssessmentResultViewType)mAppSettings.AssessmentResultViewType);
			ListItems = listItems;
		}

		protected override void UninitializeRightMenuOptions()
		{

		}

		private IEnumerable<RightMenuRowInfo<Options>> CreateOptionMenu()
		{
			yield return new RightMenuRowInfo<Options>
			{
				LeftIconResId = Resource.Drawable.ico_barbutton_edit_enabled,
				Text = AssessmentStrings.GradeSummary_EditCard,
				Value = Options.EditCard
			};
			yield return new RightMenuRowInfo<Options>
			{
				LeftIconResId = Resource.Drawable.ico_bird_list,
				Text = AssessmentStrings.GradeSummary_BirdListing,
				Value = Options.BirdListing
			};
			// The row is also stored in mViewType so UpdateViewType can edit it without rebuilding
			// the list.
			yield return mViewType = new RightMenuRowInfo<Options>
			{
				LeftIconResId = Resource.Drawable.ico_list_view,
				Text = AssessmentStrings.GradeSummary_TableView,
				Value = Options.ViewType
			};
			yield return new RightMenuRowInfo<Options>
			{
				LeftIconResId = Resource.Drawable.ico_export,
				Text = AssessmentStrings.GradeSummary_ExportPdf,
				Value = Options.ExportPdf
			};
		}

		private async void HandleRowClicked(object sender, RightMenuRowInfo<Options> e)
		{
			// The drawer is closed before the listener is called; being async void, this handler
			// cannot be awaited by whoever raises RowClicked.
			await AppState.Instance.CurrentActivity.CloseDrawerAsync(SlideOutType.Right);
			switch (e.Value)
			{
				case Options.EditCard:
					mListener.OnEditCardClicked();
					break;
				case Options.BirdListing:
					mListener.OnBirdListingClicked();
					break;
				case Options.ViewType:
					mListener.OnViewTypeClicked();
					break;
				case Options.ExportPdf:
					mListener.OnExportPdfClicked();
					break;
				// Reached only for a value outside the four defined options.
				default:
					Toast.MakeText(Context, "Not implemented yet.", ToastLength.Short).Show();
					break;
			}
		}

		/// <summary>
		/// Shows the table icon and text when the type is Table, and the graph ones for any other
		/// value. It then refreshes the list. It requires mViewType, which
		/// InitializeRightMenuOptions sets.
		/// </summary>
		public void UpdateViewType(AssessmentResultViewType viewType)
		{
			if (viewType == AssessmentResultViewType.Table)
			{
				mViewType.LeftIconResId = Resource.Drawable.ico_list_view;
				mViewType.Text = AssessmentStrings.GradeSummary_TableView;
			}
			else
			{
				mViewType.LeftIconResId = Resource.Drawable.ico_graph_view;
				mViewType.Text = AssessmentStrings.GradeSummary_GraphView;
			}
			NotifyDataSetChanged();
		}
	}
}
