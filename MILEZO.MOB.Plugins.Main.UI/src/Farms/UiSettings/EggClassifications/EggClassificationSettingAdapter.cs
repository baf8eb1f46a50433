/*
 * Lays out egg-classification properties as a flat RecyclerView list. Each category of visible
 * properties gets one header row, followed by its visible items, in the order the categories first
 * appear. ItemCount, IsHeader and GetAdaptorIndexFromData rebuild the category list from Datas on
 * each call. GetItemIdentifier turns an adapter position back into an index into Datas.Properties
 * so that GetItem can fetch the property for a row. Binding is left to the base class, except for
 * Custom rows, which are bound through HeaderHolder.
 */
using System;
using Android.Support.V7.Widget;
using Android.Widget;
using System.Collections.Generic;
using Android.Views;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Property;
using System.Linq;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.UI.Common.Controls;
using MILEZO.MOB.UI.Common.Controls.RecycleView;
using MILEZO.MOB.Data.Settings.UiSettingData.EggClassifications;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Main.UI.Farms.UiSettings.EggClassifications.CustomHolder;
using MILEZO.MOB.Core;

namespace MILEZO.MOB.Plugins.Main.UI.Farms.UiSettings.EggClassifications
{
    internal class EggClassificationSettingAdapter : PropertyListAddAdapter
    {
        private ModelData<EggClassificationSettingData> mDatas;

        /// <summary>
        /// Gets or sets the Datas<see cref="ModelData{EggClassificationSettingData}"/> property value.
        /// </summary>
        public ModelData<EggClassificationSettingData> Datas
        {
            get { return mDatas; }
            set
            {
                // A null assignment becomes an empty ModelData, so the counting methods never
                // dereference a null Datas.
                if (value == null)
                {
                    value = new ModelData<EggClassificationSettingData>();
                }

                // The list is redrawn only when a different instance is assigned; changes inside
                // the same instance do not call NotifyDataSetChanged here.
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public EggClassificationSettingAdapter(ModelData<EggClassificationSettingData> data) : base()
        {
            Datas = data;
        }

        protected override IObjProperty GetItem(int position)
        {
            // The position must be converted first, because the rows include headers and leave out
            // hidden properties. For a header position, the identifier is the index of that
            // section's first property.
            int itemIdnetifier = GetItemIdentifier(position);
            return Datas.Properties.ElementAt(itemIdnetifier);
        }


        public override int GetItemViewType(int position)
        {
            if (IsHeader(position))
                return (int)ViewType.Header;
            return GetItemViewType(position, GetItem(position));
        }

        /// <summary>
        /// Example: visible properties A1 and A2 in category A plus B1 in category B give 3 items
        /// and 2 headers, so 5 rows.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                //Get section count
                List<string> sections =
                       Datas.Properties.Where(i => i.Metadata.Visible)
                           .Select(p => p.Metadata.Category)
                           .Distinct()
                           .ToList();

                //Count items + sections
                return Datas.Properties.Count(p => p.Metadata.Visible) + sections.Count();
            }
        }


        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // When the base class builds no holder for this view type, a list_row_header row
            // wrapped in a HeaderHolder is used; BindCustomRowView relies on getting that holder.
            RecyclerView.ViewHolder holder = base.OnCreateViewHolder(parent, viewType);
            if (holder == null)
            {
                View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_row_header, parent, false);
                holder = new HeaderHolder(view);

            }
            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {

            //Get the view type of the item
            var viewType = GetItemViewType(position);


            //Handle section item individually 
            if (viewType == (int)ViewType.Custom)
            {
                IObjProperty prop = GetItem(position);
                // The state is stored in ViewStates under the property's Id, replacing any earlier
                // entry for that row.
                PropertyEditingState viewState = GetViewState(prop);
                ViewStates[viewState.Id] = viewState;

                BindCustomRowView(holder, viewType, prop, viewState);

            }
            else
            {
                base.OnBindViewHolder(holder, position);
            }
        }

        /// <summary>Item をバインドする
        /// </summary>
        /// <param name="holder">ホルダー</param>
        /// <param name="viewType">ビュータイプ</param>
        /// <param name="property">Property</param>
        /// <param name="viewState">ビュー進捗状況</param>
        /// <remarks></remarks>
        private void BindCustomRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
        {
            // The cast expects the HeaderHolder made in OnCreateViewHolder; the row shows the
            // display name, with the Id as content description.
            HeaderHolder headerHolder = holder as HeaderHolder;
            headerHolder.ItemView.ContentDescription = property.Metadata.Id;
            headerHolder.HeaderText.Text = property.Metadata.DisplayName;
        }

        /// <summary>
        /// Property の Index を取得する
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        protected int GetAdaptorIndexFromData(IObjProperty property)
        {

            // Returns the adapter position of a visible property matched by Metadata.Id, or -1.
            // With A1 and A2 in A and B1 in B, section A adds 2 items plus its header, so counter
            // is 3; B1 then raises it to 4, which is its row.
            int counter = 0;
            //Get section count
            List<string> sections =
                   Datas.Properties.Where(i => i.Metadata.Visible)
                       .Select(p => p.Metadata.Category)
                       .Distinct()
                       .ToList();

            foreach (string section in sections)
            {

                if (section == property.Metadata.Category)
                {
                    var props = Datas.Properties.Where(
                      i => i.Metadata.Visible && i.Metadata.Category == section);

                    foreach (var prop in props)
                    {
                        counter++;
                        if (prop.Metadata.Id == property.Metadata.Id)
                            return counter;
                    }
                }
                else
                {
                    int count = Datas.Properties.Where(
                       i => (i.Metadata.Visible && i.Metadata.Category == section)).Count();
                    // Skipping a section moves past its header and all of its visible items.
                    counter += count + 1;
                }
            }

            //Not Found
            return -1;
        }

        /// <summary>
        /// Get the right identifier for an item to access to ModelProperties elements
        /// </summary>
        /// <remarks>ViewHolder has using a different item count as Datas.ModelProperties</remarks>
        /// <param name="position">Position</param>
        /// <returns>Identifier</returns>
        /// <remarks>開始要素を追加してインデックスを補正</remarks>
        protected int GetItemIdentifier(int position)
        {
            // Walks every property. Hidden ones are counted in identifier but not in
            // sectionsPassed, which tracks the adapter rows consumed so far. With A1, A2 and B1
            // all visible, position 4 passes header A (1), A1 (2), A2 (3) and header B (4), then
            // stops on B1, index 2. Position 3 also stops on B1, because a header maps to its
            // section's first property.
            int identifier = 0;
            int sectionsPassed = 0;
            List<string> sections = new List<string>();

            foreach (IObjProperty prop in Datas.Properties)
            {
                if (prop.Metadata.Visible)
                {
                    if (sections.Exists(p => p == prop.Metadata.Category))
                    {
                        //If section has already be added
                        if (sectionsPassed != position)
                        {
                            sectionsPassed++;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        //Else add section, adding 1 for the header
                        if (sectionsPassed == position)
                            break;
                        // A new category uses two rows here, its header and its first item, which
                        // is why sectionsPassed can rise twice for one property.
                        sections.Add(prop.Metadata.Category);
                        sectionsPassed++;

                        if (sectionsPassed == position)
                            break;
                        //Else adda 1 for the first item of this section
                        sectionsPassed++;
                    }
                }
                identifier++;
            }

            return identifier;
        }

        /// <summary>
        ///  Determine if the current position is a section or item
        /// </summary>
        /// <param name="position">Position of the adapter</param>
        /// <returns></returns>
        protected bool IsHeader(int position)
        {
            // The count variable holds the row of the current section's header; a position past
            // that section's last item moves count beyond the header and its items. With A holding
            // 2 items, position 3 moves count from 0 to 3 and then matches header B. A position
            // past every section returns false.
            int count = 0;

            List<string> sections =
                   Datas.Properties.Where(i => i.Metadata.Visible)
                       .Select(p => p.Metadata.Category)
                       .Distinct()
                       .ToList();

            foreach (string section in sections)
            {
                int SectionDataCount = Datas.Properties.Where(
                    i => i.Metadata.Visible && i.Metadata.Category == section).Count();

                if (position > (count + SectionDataCount))
                {
                    count += SectionDataCount + 1;
                }
                else
                {
                    if (position == count)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

            }
            return false;
        }
    }
}
