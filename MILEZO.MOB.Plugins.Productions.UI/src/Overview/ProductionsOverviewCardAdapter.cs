/*
 * Binds one card per batch day in a horizontal list of cards. A position is turned into a batch
 * day by adding it to ProdData.RootBatchDay, and the card data is then looked up in DayCards.
 * Holders created here receive this adapter's private click handlers, which re-raise them as
 * public events. On each bind, the card's nested daily-input adapter receives that day's
 * DailyInputs.
 */
using System;

using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Support.V4.Content;

using Android.Views;
using Android.Widget;

using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;

using MILEZO.MOB.Plugins.Productions.Core.Overview;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.Productions.UI.Overview
{
    internal class ProductionsOverviewCardAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The int argument is the adapter position of the clicked card, not the batch day.
        /// </summary>
        public event EventHandler<int> MoveInClicked;
        public event EventHandler<int> NoteViewClicked;
        public event EventHandler<int> ReminderViewClicked;
        public event EventHandler<RowClickedEvent> DailyInputClicked;

        /// <summary>
        /// Passed to every holder, which forces each card layout to this width.
        /// </summary>
        int mCardWidth;

        ProductionsOverviewData mData;
        public ProductionsOverviewData Data
        {
            get { return mData; }
			set 
			{ 
				// Reference comparison: mutating the current object in place does not refresh the
				// cards.
				if (mData != value)
				{
					mData = value;
					NotifyDataSetChanged ();
				}
			}
        }

        Context mContext;

        public override int ItemCount
        {
            get
            {
				if (mData != null)
				{
					// The count comes from BatchDayCount, not from DayCards, so days without a
					// DayCards entry still get a (blank) card.
					return mData.BatchDayCount;
				}
				return 0;
            }
        }

        /// <summary>
        /// Data starts as an empty object, not null, so binding and counting work before a caller
        /// assigns real data.
        /// </summary>
        internal ProductionsOverviewCardAdapter (Context context, int width)
        {
            this.mData = new ProductionsOverviewData ();
            this.mContext = context;
            this.mCardWidth = width;
        }

        public override void OnBindViewHolder (RecyclerView.ViewHolder holder, int position)
        {
            var vh = holder as ProductionsOverviewCardHolder;
            // Example: RootBatchDay 10 and position 3 give batch day 13.
            var _batchDay = (mData.ProdData.RootBatchDay + position);

            // No card data for this day: show the empty-house layout with cleared texts and a
            // hidden button. Texts are cleared because holders are recycled and may still show
            // another day's content.
            if (!mData.DayCards.ContainsKey (_batchDay)) 
			{
                vh.LytEmptyHouse.Visibility = ViewStates.Visible;
                vh.LblEmptyHouseTitle.Text = string.Empty;
                vh.LblMoveIn.Text = string.Empty;

                vh.BtnMoveIn.Text = String.Empty;
                vh.BtnMoveIn.Visibility = ViewStates.Gone;

                vh.LytHeader.Visibility = ViewStates.Gone;
                vh.RvDailyInput.Visibility = ViewStates.Gone;

                return;
            }

            var _data = mData.DayCards [_batchDay];

			// When the whole production is in Error or Empty state, every existing card shows its
			// messages and an optional move-in button instead of day details.
			if (mData.ProdData.State == MOB.Data.Productions.ProductionState.Error || 
				mData.ProdData.State == MOB.Data.Productions.ProductionState.Empty)
			{
                vh.LytEmptyHouse.Visibility = ViewStates.Visible;
                vh.LblEmptyHouseTitle.Text = _data.MainMessage;
                vh.LblMoveIn.Text = _data.DetailMesage;

                vh.BtnMoveIn.Text = ProductionsStrings.ProductionOverview_MoveIn;
                vh.BtnMoveIn.Visibility = _data.ShowMoveInButton ? ViewStates.Visible : ViewStates.Gone;

                vh.LytHeader.Visibility = ViewStates.Gone;
                vh.RvDailyInput.Visibility = ViewStates.Gone;

                return;
            }

            // Normal card: swap the empty-house layout for the header and the daily-input list.
            vh.LytEmptyHouse.Visibility = ViewStates.Gone;

            vh.LytHeader.Visibility = ViewStates.Visible;
            vh.RvDailyInput.Visibility = ViewStates.Visible;

            vh.LblBatchDay.Text = string.Format(ProductionsStrings.ProductionOverview_Day, _data.BatchDay);
            vh.LblToday.Text = ProductionsStrings.ProductionOverview_Today;

            vh.LblToday.Visibility = _data.IsToday ? ViewStates.Visible : ViewStates.Gone;

            vh.ImgNote.SetImageResource(_data.HasNote ? Resource.Drawable.ico_common_note_notification : Resource.Drawable.ico_common_note);
            vh.ImgReminder.SetImageResource(_data.HasReminder ? Resource.Drawable.ico_common_reminder_notification : Resource.Drawable.ico_common_reminder);

            // The drawable name is built from the lowercased icon key, e.g. "Broiler" gives
            // "ico_houses_broiler".
            var _resourceID = mContext.Resources.GetIdentifier("ico_houses_" + _data.ProductionIcon.ToLower(), "drawable", mContext.PackageName);

            if (_resourceID != -1) 
			{
                vh.ImgProductionType.SetImageResource(_resourceID);
			}

            // Each bird-count row is shown only when its count text is non-empty. Its icon is
            // resolved as "ico_common_" plus the lowercased BirdIcon.
            if (string.IsNullOrEmpty(_data.NumberOfBirds1)) 
			{
                vh.LytBirdNumber1.Visibility = ViewStates.Gone;
            }
			else
			{
                vh.LytBirdNumber1.Visibility = ViewStates.Visible;
                vh.LblBirdNumber1.Text = _data.NumberOfBirds1;
                _resourceID = mContext.Resources.GetIdentifier("ico_common_" + _data.BirdIcon1.ToLower(), "drawable", mContext.PackageName);

                if(_resourceID != -1)
				{
                    vh.ImgBirdNumber1.SetImageResource(_resourceID);
                }
				else
				{
                    vh.ImgBirdNumber1.Visibility = ViewStates.Gone;
                }
            }

            if (string.IsNullOrEmpty(_data.NumberOfBirds2)) 
			{
                vh.LytBirdNumber2.Visibility = ViewStates.Gone;
            }
			else
			{
                vh.LytBirdNumber2.Visibility = ViewStates.Visible;
                vh.LblBirdNumber2.Text = _data.NumberOfBirds2;
                _resourceID = mContext.Resources.GetIdentifier("ico_common_" + _data.BirdIcon2.ToLower(), "drawable", mContext.PackageName);

                if(_resourceID != -1)
				{
                    vh.ImgBirdNumber2.SetImageResource(_resourceID);
                }
				else
				{
                    vh.ImgBirdNumber2.Visibility = ViewStates.Gone;
                }
            }

            // Editable cards clear tints a recycled holder may carry. Non-editable cards tint the
            // icons gray and show the day label in the disabled gray.
            if (_data.Editable)
			{
                vh.ImgCalender.ClearColorFilter();
                vh.ImgNote.ClearColorFilter();
                vh.ImgReminder.ClearColorFilter();
                vh.LblBatchDay.SetTextColor(new Color(ContextCompat.GetColor(vh.ItemView.Context, Resource.Color.textview_orange_normal)));
                vh.ImgBirdNumber1.ClearColorFilter();
                vh.ImgBirdNumber2.ClearColorFilter();
            }
			else
			{
                vh.ImgCalender.SetColorFilter(new Color(ContextCompat.GetColor(vh.ItemView.Context, Resource.Color.imageview_tint_gray)));
                vh.ImgNote.SetColorFilter(new Color(ContextCompat.GetColor(vh.ItemView.Context, Resource.Color.imageview_tint_gray)));
                vh.ImgReminder.SetColorFilter(new Color(ContextCompat.GetColor(vh.ItemView.Context, Resource.Color.imageview_tint_gray)));
                vh.LblBatchDay.SetTextColor(new Color(ContextCompat.GetColor(vh.ItemView.Context, Resource.Color.textview_gray_disabled)));
                vh.ImgBirdNumber1.SetColorFilter(new Color(ContextCompat.GetColor(vh.ItemView.Context, Resource.Color.imageview_tint_gray)));
                vh.ImgBirdNumber2.SetColorFilter(new Color(ContextCompat.GetColor(vh.ItemView.Context, Resource.Color.imageview_tint_gray)));
            }

            vh.ImgNote.ContentDescription = "productionoverview_dailyinput_note";
            vh.ImgReminder.ContentDescription = "productionoverview_reminder";

            // Recursively sets Enabled on the card and all its descendants, so clicks on a
            // non-editable card are disabled.
            vh.SetEnabled (vh.LytCard, _data.Editable);

            // The nested adapter is created once in the holder constructor. Assigning Data here
            // replaces its rows for this day.
            var _rvDailyInputAdapter = vh.RvDailyInput.GetAdapter() as ProductionsOverviewDailyInputAdapter;
            _rvDailyInputAdapter.Data = _data.DailyInputs;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // attachToRoot is false because the RecyclerView attaches item views itself.
            var _view = LayoutInflater.From (parent.Context).Inflate (Resource.Layout.fragment_productionoverview_card, parent, false);
			return new ProductionsOverviewCardHolder (_view, mCardWidth, MoveInClick, NoteViewClick, ReminderViewClick, DailyInputClick);
        }

        void MoveInClick(int position)
        {
            MoveInClicked?.Invoke (this, position);
        }

        void NoteViewClick(int position)
        {
            // NoPosition arrives when the holder no longer has a position (for example, while it
            // is being removed), so no event is raised.
            if (position == RecyclerView.NoPosition)
            {
                return;
            }
            NoteViewClicked?.Invoke (this, position);
        }

        void ReminderViewClick(int position)
        {
            if (position == RecyclerView.NoPosition)
            {
                return;
            }
            ReminderViewClicked?.Invoke (this, position);
        }

        void DailyInputClick(RowClickedEvent e)
        {
            DailyInputClicked?.Invoke (this, e);
        }
    }
}
