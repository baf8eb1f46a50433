/*
 * Feeds a RecyclerView with one row per organization in Datas, showing each row's display text and
 * a marker on the row whose Id equals SelectedOrganizationId. Each holder passes taps, with its
 * current adapter position, to RowView_Clicked, which turns the position into an organization Id
 * and raises ItemRowClicked.
 */
using System;

using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Android.Support.V7.Widget;
using RecyclerView = Android.Support.V7.Widget.RecyclerView;

using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.Plugins.Main.Core.Organizations.Selection;

namespace MILEZO.MOB.Plugins.Main.UI.Organizations.Selection
{
    internal class OrganizationSelectionAdapter : RecyclerView.Adapter
    {
        public event Action<String> ItemRowClicked;

        public enum ViewType
        {
            Row = 0
        }

        /// <summary>
        /// Objs and Properties are read at the same index, so they must have the same length and
        /// order; ItemCount follows Objs.
        /// </summary>
        public OrganizationInfo Datas { get; set; }

        public String SelectedOrganizationId { get; set; }

        private class ItemHolder : RecyclerView.ViewHolder
        {
            public Context ViewContext { get; private set; }
            public ImageView LeftImage { get; private set; }
            public MILEZO.MOB.UI.Widget.TextView TextView { get; private set; }
            public ImageView OrganizationSelectedImage { get; private set; }

            public ItemHolder(View view, Context context, Action<int> rowViewClicked) : base(view)
            {
                ViewContext = context;

                // Locate the widget
                TextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.organizationselection_row_text);
                LeftImage = view.FindViewById<ImageView>(Resource.Id.organizationselection_row_imgleft);
                OrganizationSelectedImage = view.FindViewById<ImageView>(Resource.Id.organizationselection_row_imgselected);

                // Create the click event
                view.Click += (sender, e) => rowViewClicked(AdapterPosition);
            }
        }

        public OrganizationSelectionAdapter() : base()
        {
            // Starting with an empty instance keeps Datas non-null before a caller assigns it.
            Datas = new OrganizationInfo();
        }

        public override int GetItemViewType(int position)
        {
            return (int)ViewType.Row;
        }

        public override int ItemCount
        {
            get
            {
                return Datas.OrganizationList.Objs.Count;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var itemHolder = holder as ItemHolder;
            var property = Datas.OrganizationList.Properties[position];
            // Holders are reused, so a null property leaves whatever text the holder showed
            // before.
            if (property != null)
            {
                itemHolder.TextView.Text = property.GetDisplay();
            }

            var organization = Datas.OrganizationList.Objs[position];
            // Both branches set visibility because a reused holder may still show the marker from
            // another row; a null SelectedOrganizationId marks no row whose Id is non-null.
            if (organization.Id == SelectedOrganizationId)
            {
                itemHolder.OrganizationSelectedImage.Visibility = ViewStates.Visible;
            }
            else
            {
                itemHolder.OrganizationSelectedImage.Visibility = ViewStates.Gone;
            }
        }


        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemViewType = (OrganizationSelectionAdapter.ViewType)viewType;

            if (itemViewType == OrganizationSelectionAdapter.ViewType.Row)
            {
                // Passing false lets the row take its layout params from the parent, while the
                // RecyclerView does the attaching.
                var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_organizationselection_row, parent, false);
                return new ItemHolder(view, parent.Context, RowView_Clicked);
            }

            return null;
        }

        private void RowView_Clicked(int position)
        {
            // NoPosition comes from a holder that is no longer bound to an item, and such taps are
            // dropped.
            if (position == RecyclerView.NoPosition)
            {
                return;
            }

            var organization = Datas.OrganizationList.Objs[position];
            if (ItemRowClicked != null)
            {
                ItemRowClicked(organization.Id);
            }
        }
    }
}
