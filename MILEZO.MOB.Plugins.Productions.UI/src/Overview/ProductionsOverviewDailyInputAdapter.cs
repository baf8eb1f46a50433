/*
 * Binds a list of daily-input models to RecyclerView rows, colouring each row's icon, title and
 * actual values by whether it has user input and whether it is editable, and showing expected
 * values only when they are present. OnCreateViewHolder inflates the row layout and gives each
 * holder ItemClicked as its callback, which turns a tapped adapter position into a RowClickedEvent
 * carrying that row's metadata id and input type. Each bind detaches the holder's click handler
 * first and reattaches it at the end, so rebinding a recycled row does not stack handlers.
 * Assigning a different list instance to Data refreshes the whole list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Plugins.Productions.Core;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.Core.Overview;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Productions.UI.Overview
{
    internal class ProductionsOverviewDailyInputAdapter : RecyclerView.Adapter
    {
        #region Private Fields

        private List<ProductionsOverviewDailyInputModel> mData;
        private Context mContext;
        #endregion

        #region Events
        public event EventHandler<RowClickedEvent> RowClicked;
        #endregion

        #region Public Properties

        public List<ProductionsOverviewDailyInputModel> Data
        {
            get { return mData; }

            set
            {
                // Reference comparison only: assigning the same list instance again skips
                // NotifyDataSetChanged, so in-place edits to that list are not refreshed from
                // here.
                if (mData != value)
                {
                    mData = value;

                    NotifyDataSetChanged();
                }
            }
        }

        public override int ItemCount
        {
            get
            {
                // A null list reports zero rows, so the RecyclerView shows nothing instead of
                // failing.
                if (Data != null)
                {
                    return Data.Count();
                }

                return 0;
            }
        }

        #endregion
        #region Constructors
        internal ProductionsOverviewDailyInputAdapter(Context context)
        {
            this.mContext = context;
        }
        #endregion
        #region Base Overrides
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = GetItem(position);

            var h = holder as ProductionsOverviewDailyInputHolder;
            // Removing the handler left by a previous binding keeps a recycled holder at one
            // subscription once Initialize runs at the end of this method.
            h.Uninitialize();

            // The title and icon use either input flag; for example, an editable row with only the
            // second value entered is orange, one with neither is black, and a non-editable row is
            // disabled black regardless of input.
            var displColor = GetDisplayColor(h.ItemView.Context, item.HasUserInput1 || item.HasUserInput2, item.Editable);

            // Top Left
            var imageId = -1;
            if (string.IsNullOrEmpty(item.Icon) == false)
            {
                // GetIdentifier returns 0 when no drawable matches, so an Icon of "Feed" with no
                // "ico_cards_feed" drawable ends up hidden by the check below.
                imageId = this.mContext.Resources.GetIdentifier("ico_cards_" + item.Icon.ToLower(), "drawable",
                this.mContext.PackageName);
            }

            // imageId stays -1 when Icon is empty and is 0 when the lookup fails; both hide the
            // icon.
            if (imageId <= 0)
            {
                h.ImgDailyInput.Visibility = ViewStates.Gone;
            }
            else
            {
                h.ImgDailyInput.Visibility = ViewStates.Visible;
                h.ImgDailyInput.SetImageResource(imageId);
                h.ImgDailyInput.SetColorFilter(displColor);
            }

            // Title
            h.LblTitle.Text = item.InputTitle;
            h.LblTitle.SetTextColor(displColor);

            // Expected 1
            SetExpectedValueControl(item.IsGenderBased ,item.ExpectedValue1, h.ImgExpected1, h.LblExpected1);

            // Expected 2
            SetExpectedValueControl(item.IsGenderBased ,item.ExpectedValue2, h.ImgExpected2, h.LblExpected2);

            // Gender-based rows show both actual icons and the second actual value; other rows
            // show only the first actual value.
            h.ImgActual1.Visibility = item.IsGenderBased ? ViewStates.Visible : ViewStates.Gone;
            h.ImgActual2.Visibility = item.IsGenderBased ? ViewStates.Visible : ViewStates.Gone;
            h.LblActual2.Visibility = item.IsGenderBased ? ViewStates.Visible : ViewStates.Gone;

            // Actual 1
            h.LblActual1.Text = item.ActualValue1;
            // Each actual value is coloured by its own input flag, unlike the title, which uses
            // either flag.
            h.LblActual1.SetTextColor(GetDisplayColor(h.ItemView.Context, item.HasUserInput1, item.Editable));

            // Actual 2
            h.LblActual2.Text = item.ActualValue2;
            h.LblActual2.SetTextColor(GetDisplayColor(h.ItemView.Context, item.HasUserInput2, item.Editable));

            // Disables or enables the row view and every descendant, according to the model's
            // Editable flag.
            h.SetEnabled(h.ItemView, item.Editable);

            // Gives each row an identifier built from its metadata id, for example
            // "productionoverview_dailyinput_42".
            h.ItemView.ContentDescription = string.Format("productionoverview_dailyinput_{0}", item.MetadataId);

            h.Initialize();
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).
                        Inflate(Resource.Layout.fragment_productionoverview_dailyinput_row, parent, false);

            return new ProductionsOverviewDailyInputHolder(itemView, ItemClicked);
        }
        #endregion

        #region Private Methods
        void ItemClicked(int position)
        {
            // AdapterPosition is -1 when the holder is no longer bound to an item, so such taps
            // raise no event.
            if (position < 0)
            {
                return;
            }

            var e = new RowClickedEvent();
            e.RowPosition = position;
            e.MetadataId = GetItem(position).MetadataId;
            e.InputType = GetItem(position).InputType;

            RowClicked?.Invoke(this, e);
        }

        ProductionsOverviewDailyInputModel GetItem(int position)
        {
            // ElementAt on a List indexes it directly and throws for a position outside the list.
            return Data.ElementAt(position);
        }

        Color GetDisplayColor(Context context, bool hasValue, bool editable)
        {
            var id = -1;
            if (editable)
            {
                id = hasValue ? Resource.Color.textview_orange_normal : Resource.Color.textview_black_normal;
            }
            else
            {
                id = Resource.Color.textview_black_disabled;
            }

            return new Color(ContextCompat.GetColor(context, id));
        }
        void SetExpectedValueControl(bool isGenderBased, string expected, View imageView, TextView textView)
        {
            // The icon needs both a value and a gender-based row, while the label needs only a
            // value; when the value is empty the old text is left in place but hidden.
            imageView.Visibility = !string.IsNullOrEmpty(expected) && isGenderBased ? ViewStates.Visible : ViewStates.Gone;
            textView.Visibility = string.IsNullOrEmpty(expected) ? ViewStates.Gone : ViewStates.Visible;
            if (!string.IsNullOrEmpty(expected))
            {
                textView.Text = expected;
            }
        }
        #endregion
    }
}
