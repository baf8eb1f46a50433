/*
 * Describes one section of a RecyclerView-based list: an optional header and a replaceable Items
 * list. Holders are created by the New methods and filled later by the Bind methods, which follows
 * RecyclerView's create-then-bind cycle. Clicks come in through OnHeaderClick and OnRowClick.
 * HeaderClicked, RowIndexClicked and DataUpdated let outside code subscribe instead of
 * implementing the interface.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System;
using System.Collections;
using System.Collections.Generic;

namespace MILEZO.MOB.UI.Common.Controls.MultipleList
{
    public interface IRecyclerViewItem
    {
        event Action<object> HeaderClicked;

        event Action<object, int> RowIndexClicked;

        event Action<object, int> DataUpdated;

        object Tag { get; set; }

        bool HasHeader { get; }

        string Header { get; set; }

        IList Items { get; set; }

        int ItemCount { get; }

        int TotalRowCount { get; }

        /// <summary>
        /// The viewClicked callback is supplied when the holder is created, not when it is bound.
        /// </summary>
        BaseRecyclerViewHolder NewViewHolder(
                    ViewGroup parent,
                    Action<int, BaseRecyclerViewHolder> viewClicked);

        BaseRecyclerViewHolder NewHeaderViewHolder(
                    ViewGroup parent,
                    Action<int, BaseRecyclerViewHolder> viewClicked);

        void BindHeaderViewHolder(
                    BaseRecyclerViewHolder holder);

        void BindItemViewHolder(
                    BaseRecyclerViewHolder holder,
                    int position);

        int GetHeaderViewType();

        int GetItemViewType(int position);

        bool IsAllRowEnabled { get; set; }

        bool IsHeaderEnabled { get; set; }

        bool IsRowEnabled(int position);

        void OnHeaderClick(BaseRecyclerViewHolder sender);

        void OnRowClick(BaseRecyclerViewHolder sender, int position);

        /// <summary>
        /// Declared on the section itself, so a caller that replaced Items through the setter can
        /// ask for a redraw.
        /// </summary>
        void NotifyDataSetChanged();
    }
}
