/*
 * Backs a sectioned list for adding a feed consumption record: the visible properties of
 * Datas.ModelData appear under one header row per distinct category, so adapter positions mix
 * header rows and property rows. ItemCount, IsHeader, GetItemIdentifier and
 * GetAdaptorIndexFromData each rebuild this layout from the property list on every call rather
 * than caching it. The position mappings agree only when each category's visible properties sit
 * next to each other in the list.
 */
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions;
using System;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Add
{
    internal class BaseFeedConsumptionAddAdapter<TData> : PropertyListAddAdapter
        where TData : class, IFeedConsumption, new()
    {
        private FeedConsumptionData<TData> mDatas;
        public FeedConsumptionData<TData> Datas
        {
            get { return mDatas; }
            set
            {
                // A null assignment is replaced by an empty data object, so the other members can
                // read Datas without null checks; the constructor also goes through this setter.
                if (value == null)
                {
                    value = new FeedConsumptionData<TData>();
                    
                }
                // This is a reference comparison, so assigning the same object again does not
                // refresh the list.
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public BaseFeedConsumptionAddAdapter(FeedConsumptionData<TData> data)
        {
            Datas = data;
        }

        protected override Data.Property.IObjProperty GetItem(int position)
        {
            // For a header position this returns the first property of that section, because
            // GetItemIdentifier stops there.
            int index = GetItemIdentifier(position);
            return Datas.ModelData.Properties.ElementAt(index);
        }

        public override int GetItemViewType(int position)
        {
            // All header rows use view type 0, and property rows take their type from the base
            // overload.
            if (IsHeader(position))
                return 0;

            return GetItemViewType(position, GetItem(position));
        }

        public override int ItemCount
        {
            get
            {
                var sectionList = Datas.ModelData.Properties
                    .Where(i => i.Metadata.Visible)
                    .Select(p => p.Metadata.Category)
                    .Distinct()
                    .ToList();


                // Counts rows plus headers: three visible properties in two categories give 5
                // positions.
                return Datas.ModelData.Properties.Count(p => p.Metadata.Visible) + sectionList.Count();
            }
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (var propId in propChangedList)
            {


                var prop = Datas.ModelData.Properties.Find(
                    p => p.Metadata.Id == propId
                    );

                if (prop == null)
                    continue;

                int pos = GetAdaptorIndexFromData(prop);
                NotifyItemChanged(pos);
            }
        }

        /// <summary>
        /// Adds one header plus the row count for each earlier section, then counts rows within the
        /// matching section. Example: with A1 and A2 in X and B1 in Y, B1 maps to 3 + 1 = 4.
        /// </summary>
        protected int GetAdaptorIndexFromData(Data.Property.IObjProperty property)
        {
            var position = 0;
            var sectionList = Datas.ModelData.Properties
                .Where(i => i.Metadata.Visible)
                .Select(p => p.Metadata.Category)
                .Distinct()
                .ToList();
            foreach (var section in sectionList)
            {
                if (section == property.Metadata.Category)
                {
                    var properties = Datas.ModelData.Properties.Where(i => i.Metadata.Visible &&
                        i.Metadata.Category == section);
                    foreach (var prop in properties)
                    {
                        position = position + 1;
                        if (prop.Metadata.Id == property.Metadata.Id)
                            return position;
                    }
                }
                else
                {
                    var count = Datas.ModelData.Properties.Where(i => i.Metadata.Visible &&
                        i.Metadata.Category == section).Count();
                    position = position + count + 1;
                }
            }
            return -1;
        }

        /// <summary>
        /// Turns an adapter position into an index into the full property list. identifyCount
        /// tracks positions, and a new category uses two of them (header and row), while count
        /// tracks list indexes. Example: position 4 passes A1 and A2, and B1's header lifts
        /// identifyCount from 3 to 4, so the result is index 2.
        /// </summary>
        protected int GetItemIdentifier(int position)
        {
            var count = 0;
            var identifyCount = 0;
            var iterated = new List<string>();
            foreach (var prop in Datas.ModelData.Properties)
            {
                if (prop.Metadata.Visible)
                {
                    if (iterated.Exists(p => p == prop.Metadata.Category))
                    {
                        if (identifyCount == position)
                            break;
                    }
                    else
                    {
                        if (identifyCount == position)
                            break;
                        iterated.Add(prop.Metadata.Category);
                        identifyCount = identifyCount + 1;

                        if (identifyCount == position)
                            break;
                    }
                    identifyCount = identifyCount + 1;
                }


                // Invisible properties still advance count, so the result indexes the unfiltered
                // list that GetItem reads.
                count = count + 1;
            }
            return count;
        }

        /// <summary>
        /// Skips whole sections (a header plus c rows) until the position falls inside one, then
        /// checks whether it is that section's header. Example: position 3 passes X (0 to 2), so
        /// count becomes 3 and Y's header matches.
        /// </summary>
        protected bool IsHeader(int position)
        {
            var count = 0;
            var sectionList = Datas.ModelData.Properties
                .Where(i => i.Metadata.Visible)
                .Select(p => p.Metadata.Category)
                .Distinct()
                .ToList();
            foreach (var section in sectionList)
            {
                var c = Datas.ModelData.Properties.Where(i => i.Metadata.Visible &&
                    i.Metadata.Category == section).Count();

                if(position > count + c)
                {
                    count = count + c + 1;
                    continue;
                }
                else
                {
                    if (position == count)
                        return true;
                    return false;
                }
            }
            return false;
        }
    }
}
