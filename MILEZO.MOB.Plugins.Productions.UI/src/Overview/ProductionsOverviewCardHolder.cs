/*
 * Wraps one overview card view. It looks up all child views once, forces the card width, and
 * routes button and icon clicks to callbacks from the adapter, passing the position read at click
 * time. It also sets up a nested vertical RecyclerView with its own daily-input adapter and
 * dividers, whose row clicks are forwarded unchanged. SetEnabled recursively enables or disables a
 * whole view subtree.
 */
using System;
using Android.Views;
using Android.Widget;

using Android.Support.V7.Widget;

using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;

using MILEZO.MOB.Plugins.Productions.Core.Resources;

using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Productions.UI.Overview
{
    internal class ProductionsOverviewCardHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Owned by this holder and reused across binds; the card adapter swaps its Data.
        /// </summary>
        ProductionsOverviewDailyInputAdapter mAdapter;

        public LinearLayout LytCard { get; set; }
        public LinearLayout LytEmptyHouse { get; set; }
        public TextView LblEmptyHouseTitle { get; set; }
        public TextView LblMoveIn { get; set; }
        public MilezoButton BtnMoveIn { get; set; }
        public LinearLayout LytHeader { get; set; }
        public ImageView ImgCalender { get; set; }
        public TextView LblBatchDay { get; set; }
        public TextView LblToday { get; set; }
        public ImageView ImgProductionType { get; set; }
        public LinearLayout LytBirdNumber1 { get; set; }
        public ImageView ImgBirdNumber1 { get; set; }
        public TextView LblBirdNumber1 { get; set; }
        public LinearLayout LytBirdNumber2 { get; set; }
        public ImageView ImgBirdNumber2 { get; set; }
        public TextView LblBirdNumber2 { get; set; }
        public ImageView ImgNote { get; set; }
        public ImageView ImgReminder { get; set; }
        public RecyclerView RvDailyInput { get; set; }

        public ProductionsOverviewCardHolder(View view, int width, Action<int> moveInClicked, Action<int> noteViewClicked, 
			Action<int> reminderViewClicked, Action<RowClickedEvent> dailyInputClicked) : base(view)
        {
            LytCard = view.FindViewById<LinearLayout>(Resource.Id.productionoverview_card_layout);
            // Set on the freshly inflated view before it is attached, so the first layout uses
            // this width.
            LytCard.LayoutParameters.Width = width;

            LytEmptyHouse = view.FindViewById<LinearLayout>(Resource.Id.productionoverview_card_layout_emptyhouse);
            LblEmptyHouseTitle = view.FindViewById<TextView>(Resource.Id.productionoverview_card_lbl_emptyhousetitle);
            LblMoveIn = view.FindViewById<TextView>(Resource.Id.productionoverview_card_lbl_movein);
            BtnMoveIn = view.FindViewById<MilezoButton>(Resource.Id.productionoverview_card_btn_movein);
			// AdapterPosition is read when the click happens, so it reflects the card's current
			// position after list changes.
			BtnMoveIn.Click += (sender, e) => 
			{
				moveInClicked(AdapterPosition);
			};

            LytHeader = view.FindViewById<LinearLayout>(Resource.Id.productionoverview_card_layout_header);
            ImgCalender = view.FindViewById<ImageView>(Resource.Id.productionoverview_card_img_calendar);
            LblBatchDay = view.FindViewById<TextView>(Resource.Id.productionoverview_card_lbl_batchday);
            LblToday = view.FindViewById<TextView>(Resource.Id.productionoverview_card_lbl_today);
            ImgProductionType = view.FindViewById<ImageView>(Resource.Id.productionoverview_card_img_productiontype);
            LytBirdNumber1 = view.FindViewById<LinearLayout>(Resource.Id.productionoverview_card_layout_birdnumber1);
            ImgBirdNumber1 = view.FindViewById<ImageView>(Resource.Id.productionoverview_card_img_birdnumber1);
            LblBirdNumber1 = view.FindViewById<TextView>(Resource.Id.productionoverview_card_lbl_birdnumber1);
            LytBirdNumber2 = view.FindViewById<LinearLayout>(Resource.Id.productionoverview_card_layout_birdnumber2);
            ImgBirdNumber2 = view.FindViewById<ImageView>(Resource.Id.productionoverview_card_img_birdnumber2);
            LblBirdNumber2 = view.FindViewById<TextView>(Resource.Id.productionoverview_card_lbl_birdnumber2);
            ImgNote = view.FindViewById<ImageView>(Resource.Id.productionoverview_card_img_note);
            ImgReminder = view.FindViewById<ImageView>(Resource.Id.productionoverview_card_img_reminder);

            ImgNote.Click += (sender, e) => 
			{
                noteViewClicked(AdapterPosition);
            };

            ImgReminder.Click += (sender, e) => 
			{
                reminderViewClicked(AdapterPosition);
            };

            RvDailyInput = view.FindViewById<RecyclerView>(Resource.Id.productionoverview_card_recyclerview_dailyinput);

            mAdapter = new ProductionsOverviewDailyInputAdapter(view.Context);
			// The row event args are passed through as they are, so the listener receives the same
			// row information this adapter raised.
			mAdapter.RowClicked += (sender, e) => 
			{
				dailyInputClicked(e);
			};

            RvDailyInput.SetAdapter(mAdapter);
            RvDailyInput.SetLayoutManager(new LinearLayoutManager(view.Context));

            // Dividers between daily-input rows use the card_dailyinput_divider drawable.
            RvDailyInput.AddItemDecoration(new MILEZODividerItemDecoration(view.Context, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.card_dailyinput_divider));
        }

        /// <summary>
        /// Sets Enabled on the root, then recurses into each child when the view is a ViewGroup.
        /// Example: a card with a header holding two images gets all four views set.
        /// </summary>
        public void SetEnabled(View rootView, bool enabled) 
		{
            rootView.Enabled = enabled;
            if (rootView is ViewGroup) 
			{
                ViewGroup viewGroup = (ViewGroup)rootView;
                for (int i = 0; i < viewGroup.ChildCount; i++) 
				{
                    SetEnabled(viewGroup.GetChildAt(i), enabled);
                }
            }
        }
    }
}
