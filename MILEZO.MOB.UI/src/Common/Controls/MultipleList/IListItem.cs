/*
 * Describes one section of a sectioned list for classic Android list adapters: an optional header,
 * its items, their view types and enabled flags, and header and row click handlers. Views are
 * built per call from a section and position, with convertView and parent passed through in the
 * usual adapter manner.
 */
using Android.Content;
using Android.Views;
using System.Collections;
using System.Collections.Generic;
using Java.Interop;

namespace MILEZO.MOB.UI.Common.Controls.MultipleList
{
    public interface IListItem
    {
        bool HasHeader { get; }

        string Header { get; set; }

        IList Items { get; }

        int ItemCount { get; }

        int TotalRowCount { get; }

        int GetHeaderViewType();

        int GetItemViewType(int position);

        /// <summary>
        /// Takes the same arguments as GetItemView; convertView is a recycled view that may be
        /// reused when not null.
        /// </summary>
        View GetHeaderView(
            Context context,
            int section,
            int position,
            View convertView,
            ViewGroup parent);

        View GetItemView(
            Context context,
            int section,
            int position,
            View convertView,
            ViewGroup parent);

        bool IsAllRowEnabled { get; set; }

        bool IsHeaderEnabled { get; set; }

        bool IsRowEnabled(int position);

        void OnHeaderClick(View sender);

        void OnRowClick(View sender);
    }
}
