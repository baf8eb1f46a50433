/*
 * Supplies note pages to a view pager, one for each entry of a NoteDataList, nested in the parent
 * fragment's child fragment manager. GetItem builds new pages through the subclass's
 * GetNotePageFragment. InstantiateItem resets a page's Data from the current list. GetItemPosition
 * re-syncs existing pages after the list changes.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Notes;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Notes;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common;
using System;
using Android.App;
using Android.Content.PM;
using Android.Support.V4.View;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Plugins.Productions.Core;
using Object = Java.Lang.Object;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Notes
{
    abstract class BaseNoteAdapter<TData, TDataManager> : FixedFragmentStatePagerAdapter where TData : class, INote, new() where TDataManager : IFarmContextModelManager<TData>
    {
        private NoteDataList<TData> mData = null;
        
        /// <summary>
        /// Assigning a different list instance calls NotifyDataSetChanged. Setting the same
        /// instance again, or editing the current list in place, notifies nothing.
        /// </summary>
        public NoteDataList<TData> Data
        {
            get
            {
                return mData;
            }
            set
            {
                if (mData != value)
                {
                    mData = value;
                    NotifyDataSetChanged();
                }
            }
        }
        public BaseNoteAdapter(BaseFragment parent, NoteDataList<TData> data)
            : base(parent.ChildFragmentManager)
        {
            mData = data;
        }

        /// <summary>
        /// Looks up the page's note in the current list. A page whose note has not moved gets fresh
        /// data and keeps its position. If the note moved, say from 2 to 1 after an earlier note
        /// was deleted, the page gets Position 1 and the new entry, but PositionNone is returned so
        /// the pager rebuilds it. A note no longer in the list (IndexOf gives -1) also returns
        /// PositionNone and leaves the page untouched.
        /// </summary>
        public override int GetItemPosition(Object objectValue)
        {
            var fragment = objectValue as BaseNotePageFragment<TData, TDataManager>;
            var newPosition = Data.IndexOf(fragment.Data);
            if (fragment.Position == newPosition)
            {
                fragment.Data = (NoteData<TData>)Data.GetData(newPosition);
                return newPosition;
            }
            else if (newPosition >= 0 && newPosition < Data.Count)
            {
                var newData = (NoteData<TData>)Data.GetData(newPosition);
                fragment.Position = newPosition;
                fragment.Data = newData;
                return PositionNone;
            }
            return PositionNone;
        }


        protected abstract BaseFragment GetNotePageFragment(int position, NoteData<TData> data);

        public override Android.Support.V4.App.Fragment GetItem(int position)
        {
            var d = (NoteData<TData>)Data.GetData(position);
            var fragment = GetNotePageFragment(position, d);
            return fragment;
        }

        public override Object InstantiateItem(ViewGroup container, int position)
        {
            var fragment = base.InstantiateItem(container, position) as BaseNotePageFragment<TData, TDataManager>;
            fragment.Data = (NoteData<TData>)Data.GetData(position);
            return fragment;
        }

        public override int Count
        {
            get
            {
                return Data.Count;
            }
        }
    }
}
