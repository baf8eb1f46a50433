/*
 * Binds a list of AlarmOverviewData to rows that show its Title and Where. A tap on a row becomes
 * the ItemRowClicked event, carrying that row's data. Datas can be replaced at any time, and a new
 * list instance triggers a full refresh.
 */
using System;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Plugins.Alarms.Core.Overview;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Alarms.UI.Overview
{
    /// <summary>
    /// One row per open alarm: its title and where it is.
    /// </summary>
    class AlarmOverviewAdapter : RecyclerView.Adapter
    {
        private List<AlarmOverviewData> mDatas;
        /// <summary>
        /// The fragment subscribes on resume and unsubscribes on pause.
        /// </summary>
        public event Action<AlarmOverviewData> ItemRowClicked;

        private class ItemHolder : RecyclerView.ViewHolder
        {
            public TextView Text1 { get; private set; }
            public TextView Text2 { get; private set; }

            public ItemHolder(View view, Action<int> rowViewClicked) : base(view)
            {
                this.Text1 = view.FindViewById<TextView>(Resource.Id.alarmoverview_row_text1);
                this.Text2 = view.FindViewById<TextView>(Resource.Id.alarmoverview_row_text2);

                // The position is read at click time, so a recycled holder reports the row it
                // currently shows.
                view.Click += (sender, e) => rowViewClicked(this.AdapterPosition);
            }
        }

        /// <summary>
        /// Null becomes an empty list.
        /// </summary>
        public List<AlarmOverviewData> Datas
        {
            get { return mDatas; }
            set
            {
                // Keeps ItemCount and the indexers from meeting a null list.
                if (value == null)
                {
                    value = new List<AlarmOverviewData>();
                }

                // Compared by reference: handing back the same list after changing it in place
                // gives no refresh.
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public AlarmOverviewAdapter(List<AlarmOverviewData> data)
        {
            Datas = data;
        }

        public override int ItemCount
        {
            get { return Datas.Count; }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Every holder comes from OnCreateViewHolder, so the cast yields an ItemHolder.
            ItemHolder itemHolder = holder as ItemHolder;
            AlarmOverviewData data = Datas[position];
            itemHolder.Text1.Text = data.Title;
            itemHolder.Text2.Text = data.Where;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_alarmoverview_row, parent, false);
            return new ItemHolder(itemView, OnRowClicked);
        }

        private void OnRowClicked(int position)
        {
            // NO_POSITION (-1) while a layout change is pending.
            if (position >= 0 && position < Datas.Count)
            {
                // With no subscriber the tap does nothing.
                ItemRowClicked?.Invoke(Datas[position]);
            }
        }
    }
}
