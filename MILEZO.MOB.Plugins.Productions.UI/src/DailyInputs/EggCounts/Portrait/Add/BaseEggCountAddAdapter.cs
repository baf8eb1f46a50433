/*
 * Feeds a RecyclerView with the visible properties of an egg count's model data, grouped under one
 * header row per category. Categories come in the order their first visible property appears, and
 * each header is followed by that category's visible properties, so the row count is visible
 * properties plus distinct categories. IsHeader, GetItemIdentifier and GetAdaptorIndexFromData
 * recompute this layout from Datas on every call to map between adapter rows and Properties
 * indexes. Header text comes from the category's first property.
 */
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggCounts;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggCounts.Portrait;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggCounts.Portrait.CustomHolder;
using MILEZO.MOB.UI.Property;
using Android.Support.V7.Widget;
using Android.Views;
using System;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggCounts.Portrait.Add
{
    internal class BaseEggCountAddAdapter<TData> : PropertyListAddAdapter where TData : class, IEggCount, new()
    {
        private EggCountData<TData> mDatas;

        public EggCountData<TData> Datas
        {
            // A null value is replaced with empty egg count data, and the list is refreshed only
            // when the assigned object differs from the current one.
            set
            {
                if (value == null)
                    value = new EggCountData<TData>();
                if (this.mDatas != value)
                {
                    this.mDatas = value;
                    this.NotifyDataSetChanged();
                }
            }
            get
            {
                return this.mDatas;
            }
        }

        public BaseEggCountAddAdapter(EggCountData<TData> data)
        {
            // Going through the setter applies the same null handling and the first refresh.
            this.Datas = data;
        }

        protected override IObjProperty GetItem(int position)
        {
            // The identifier indexes the full Properties list, invisible entries included; for a
            // header row it points at the section's first property.
            int unreliableIdentifier = GetItemIdentifier(position);
            return this.Datas.ModelData.Properties.ElementAt<IObjProperty>(unreliableIdentifier);
        }

        public override int GetItemViewType(int position)
        {
            // Headers are reported as view type 0; other rows take their type from the base
            // overload for the property at that row.
            if (IsHeader(position))
                return 0;
            else
                return GetItemViewType(position, GetItem(position));
        }

        public override int ItemCount
        {
            get
            {
                // Example: visible A and B in category X and C in Y give sections X and Y and 3 +
                // 2 = 5 rows: header X, A, B, header Y, C.
                List<string> sections = Datas.ModelData.Properties.Where(i => { return i.Metadata.Visible; }).Select(p => p.Metadata.Category).Distinct().ToList();

                return this.Datas.ModelData.Properties.Count(p => p.Metadata.Visible) + sections.Count();
            }
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (string propId in propChangedList)
            {
                // Only the first property with the id is used; ids not in the list are skipped.
                var prop = this.Datas.ModelData.Properties.Find(p => p.Metadata.Id == propId);
                if (prop != null)
                {
                    var itemIndex = GetAdaptorIndexFromData(prop);
                    NotifyItemChanged(itemIndex);
                }
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var viewHolder = base.OnCreateViewHolder(parent, viewType);

            // When the base creates no holder for this view type, the row gets the header layout.
            if (viewHolder == null)
            {
                View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_row_header, parent, false);
                viewHolder = new HeaderHolder(view);
            }

            return viewHolder;
        }

        /// <summary>
        /// Called when [bind view holder]. Bind data to a specific view depending on position
        /// if the view is also a customized view from base view, be sure to bind the new 
        /// customized view type here, or it will crash for not being able to bind certain property
        /// </summary>
        /// <param name="holder">The holder.</param>
        /// <param name="position">The position.</param>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewType = this.GetItemViewType(position);
            
            // Rows of view type 13 are bound here from the property's category; every other type
            // is bound by the base adapter.
            if (viewType == 13)
            {
                var property = this.GetItem(position);
                var viewState = GetViewState(property);
                // The state is stored under its id, replacing any earlier state for that id.
                ViewStates[viewState.Id] = viewState;
                this.BindCustomRowView(holder, viewType, property, viewState);
            }
            else
                base.OnBindViewHolder(holder, position);
        }

        /// <summary>
        /// Binds the custom row view.
        /// </summary>
        /// <param name="holder">The holder.</param>
        /// <param name="viewType">Type of the view.</param>
        /// <param name="property">The property.</param>
        /// <param name="viewState">State of the view.</param>
        private void BindCustomRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
        {
            // The holder is expected to be a HeaderHolder; the content description carries the
            // property id and the text its display category.
            var headerHolder = holder as HeaderHolder;
            headerHolder.ItemView.ContentDescription = property.Metadata.Id;
            headerHolder.HeaderText.Text = property.Metadata.DisplayCategory;
        }

        /// <summary>
        /// Get the position of the data from the adaptor
        /// </summary>
        protected int GetAdaptorIndexFromData(IObjProperty property)
        {
            List<string> sections = Datas.ModelData.Properties.Where(i => { return i.Metadata.Visible; }).Select(p => p.Metadata.Category).Distinct().ToList();

            int dataIndex = 0;

            // dataIndex holds the current section's header row; a non-matching section is skipped
            // by its property count plus one for its header.
            foreach (var section in sections)
            {
                if (section == property.Metadata.Category)
                {
                    IEnumerable<IObjProperty> properties = Datas.ModelData.Properties.Where(i => { return i.Metadata.Visible && i.Metadata.Category == section; });

                    foreach (var p in properties)
                    {
                        // Incrementing before the comparison puts the first property one row below
                        // its header; in the ItemCount example, C gets 3 after skipping X, then 4.
                        dataIndex++;
                        if (p.Metadata.Id == property.Metadata.Id)
                            return dataIndex;
                    }

                }
                else
                {
                    int count = Datas.ModelData.Properties.Where(i => { return i.Metadata.Visible && i.Metadata.Category == section; }).Count();

                    dataIndex += (count + 1);
                }
            }

            // Reached when the property is invisible or not in the list.
            return -1;
        }


        /// <summary>
        /// identifier counts every Properties entry passed and index counts adapter rows; a visible
        /// entry opening a new category takes two rows, its header then itself. For position 3 in
        /// the ItemCount example, A and B bring index to 3, and C breaks at its header with
        /// identifier 2, so the header binds from C; position 4 breaks just after, also at C. A
        /// position past the last row returns the Properties count.
        /// </summary>
        protected int GetItemIdentifier(int position)
        {
            int identifier = 0;
            int index = 0;

            List<string> sections = new List<string>();

            foreach (var prop in this.Datas.ModelData.Properties)
            {
                if (prop.Metadata.Visible)
                {
                    if (sections.Exists(p => p == prop.Metadata.Category))
                    {
                        if (index == position)
                            break;
                    }
                    else
                    {
                        if (index == position)
                            break;

                        sections.Add(prop.Metadata.Category);
                        index++;

                        if (index == position)
                            break;
                    }

                    index++;
                }

                identifier++;
            }

            return identifier;
        }

        /// <summary>
        /// Each section spans its header at index plus count property rows; earlier sections are
        /// skipped, and in the owning section only its first row is a header. Position 3 in the
        /// example passes X's rows 0 to 2 and matches Y's header.
        /// </summary>
        protected bool IsHeader(int position)
        {
            int index = 0;

            List<string> sections = Datas.ModelData.Properties.Where(i => { return i.Metadata.Visible; }).Select(p => p.Metadata.Category).Distinct().ToList();

            foreach (var section in sections)
            {
                int count = Datas.ModelData.Properties.Where(i => { return i.Metadata.Visible && i.Metadata.Category == section; }).Count();

                if (position > index + count)
                {
                    index += (count + 1);
                }
                else
                {
                    if (position == index)
                        return true;
                    else
                        return false;
                }

            }

            return false;
        }
    }
}
