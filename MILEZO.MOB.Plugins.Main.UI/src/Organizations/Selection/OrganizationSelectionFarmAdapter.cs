/*
 * Shows the farms of an overview model as a RecyclerView list with a single row type, and reports
 * a tapped row as that farm's Id through ItemRowClicked. Each row view gets an ItemHolder whose
 * click handler passes the current adapter position to RowView_Clicked, which looks the farm up in
 * Datas.Objs. The adapter does not refresh itself: the owning fragment replaces Datas and calls
 * NotifyDataSetChanged.
 */
using System;
using MILEZO.MOB.Core.Data.Overview;

using Android.Content;
using Android.Graphics;
using Android.Widget;
using Android.Views;
using Android.Support.V7.Widget;

using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Plugins.Main.Core;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Plugins.Main.UI.Organizations.Selection
{
    internal class OrganizationSelectionFarmAdapter : RecyclerView.Adapter
    {
        public enum ViewType
        {
            Row = 0
        }

        private class ItemHolder : RecyclerView.ViewHolder
        {
            public Context ViewContext { get; private set; }

            public ImageView LeftImage { get; private set; }
            public MILEZO.MOB.UI.Widget.TextView TextView { get; private set; }

            public ItemHolder(View view, Context context, Action<int> rowViewClicked) : base(view)
            {
                ViewContext = context;

                // Get references
                TextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.organizationselection_farm_row_text);
                LeftImage = view.FindViewById<ImageView>(Resource.Id.organizationselection_farm_row_imgleft);

                // Events outbinding
                view.Click += (object sender, EventArgs e) => {
                    // AdapterPosition is read at click time rather than captured at bind time
                    // because a holder is reused for different rows. It is NoPosition while the
                    // row is being removed or the list awaits layout, and such clicks are dropped.
                    int position = base.AdapterPosition;
                    if (position != RecyclerView.NoPosition)
                    {
                        rowViewClicked(position);
                    }
                };
            }
        }

        /// <summary>
        /// Row clicked event.
        /// </summary>
        public event Action<string> ItemRowClicked;

        public UiModelOverview<Farm> Datas { get; set; }

        public OrganizationSelectionFarmAdapter()
        {
            // Starts with an empty model so ItemCount can read Datas.Objs before the fragment
            // supplies data.
            Datas = new UiModelOverview<Farm>();
        }

        public override int GetItemViewType(int position)
        {
            return (int) ViewType.Row;
        }

        public override int ItemCount
        {
            // Rows are counted from Objs, text is read from Properties, and clicks resolve through
            // Objs, so both lists are indexed by the same adapter position.
            get { return Datas.Objs.Count; }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vh = holder as ItemHolder;

            BaseObjProperty<Farm> prop = Datas.Properties[position];
            if (prop != null)
            {
                vh.TextView.Text = prop.GetDisplay();
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView;
            RecyclerView.ViewHolder holder = null;

            ViewType type = (ViewType)viewType;

            switch (type)
            {
                case ViewType.Row:
                    itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_organizationselection_farm_row, parent, false);
                    holder = new ItemHolder(itemView, parent.Context, RowView_Clicked);
                    break;

                default:
                    itemView = null;
                    break;
            }

            return holder;
        }

        private void RowView_Clicked(int position)
        {
            Farm farm = Datas.Objs[position];
            ItemRowClicked?.Invoke(farm.Id);
        }
    }
}
