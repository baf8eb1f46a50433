/*
 * Turns a FeedConsumptionData model's property list into a sectioned edit list. Each distinct
 * category among the visible properties gets one header row, followed by that category's visible
 * properties. GetItemIdentifier maps an adapter position to an index in the full property list.
 * IsHeader decides whether a position is a header row, and GetAdaptorIndexFromData maps a property
 * back to its position. All three rebuild the sections from the current Datas on every call, so
 * later lookups follow a model replaced through the setter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using Android.Content;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Property;
using Android.Support.V7.Widget;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using Android.Graphics;
using Android.App;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Plugins.Productions.UI;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions;
using static Android.App.ActionBar;
using MILEZO.MOB.Core.Resources;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs
{
    class BaseFeedConsumptionEditAdapter<TData> : PropertyListEditAdapter where TData : class, IFeedConsumption, new()
    {
        private FeedConsumptionData<TData> mDatas;
        public FeedConsumptionData<TData> Datas
        {
            get { return mDatas; }
            set
            {
                // A null assignment becomes an empty data set, so the row lookups always find a
                // model after the setter is used. Only a different reference triggers a full
                // refresh.
                if (value == null)
                {
                    value = new FeedConsumptionData<TData>();
                }

                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        /// <summary>
        /// Stores the argument directly, skipping the setter's null replacement and refresh; this
        /// is why ItemCount still checks for null.
        /// </summary>
        public BaseFeedConsumptionEditAdapter(FeedConsumptionData<TData> datas)
        {
            mDatas = datas;
        }

        protected override IObjProperty GetItem(int position)
        {
            // A header position resolves to the first property of its section, so GetItemViewType
            // checks IsHeader before calling this.
            var identifier = GetItemIdentifier(position);
            return Datas.ModelData.Properties.ElementAt(identifier);
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // Marks the property's id dirty in the model before the base class handles the list
            // side.
            Datas.ModelData.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

        public override int GetItemViewType(int position)
        {
            if (IsHeader(position))
                return 0;

            return GetItemViewType(position, GetItem(position));
        }

        public override int ItemCount
        {
            get
            {
                if (Datas != null)
                {
                    // Example: visible properties A1 and A2 in category A and B1 in category B
                    // give 3 property rows plus 2 headers, 5 rows in all.
                    var sections = Datas.ModelData.Properties.Where(i => i.Metadata.Visible).Select(p => p.Metadata.Category).Distinct().ToList();
                    return Datas.ModelData.Properties.Count(p => p.Metadata.Visible) + sections.Count();
                }
                return 0;
            }
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (var propId in propChangedList)
            {
                // Ids that match no property are skipped, and a match refreshes only its own row.
                var prop = Datas.ModelData.Properties.Find(p => p.Metadata.Id == propId);
                if (prop != null)
                {
                    int check = GetAdaptorIndexFromData(prop);

                    NotifyItemChanged(check);
                }
            }
        }

        protected int GetAdaptorIndexFromData(IObjProperty property)
        {
            // Sections are walked in the order their first visible property appears, and each
            // non-matching section adds its property count plus one for its header. For B1 in the
            // example: section A adds 2 + 1 = 3, then B1 is the first row after B's header, giving
            // 4. The result is -1 when the property is not visible.
            int count = 0;
            List<string> sections = Datas.ModelData.Properties.Where(i => i.Metadata.Visible).Select(p => p.Metadata.Category).Distinct().ToList();

            //Check in the visible properties:
            foreach (var section in sections)
            {
                if (section == property.Metadata.Category)
                {
                    var props = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section);
                    foreach (var prop in props)
                    {
                        count++;
                        if (prop.Metadata.Id == property.Metadata.Id)
                        {
                            return count;
                        }
                    }
                }
                else
                {
                    var numProps = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section).Count();
                    count += numProps + 1;
                }
            }
            return -1;
        }

        protected int GetItemIdentifier(int position)
        {
            // count indexes the full list, hidden properties included, while i tracks adapter
            // positions; a header takes a position when its category is first met. For position 4
            // with A1, A2 and B1: A1 opens A (i is 1) and moves i to 2, A2 moves it to 3, and B1
            // opens B with i reaching 4, so index 2 is returned. Position 3, the B header, also
            // stops at B1.
            int count = 0;
            int i = 0;

            List<string> sections = new List<string>();
            foreach (var prop in Datas.ModelData.Properties)
            {
                if (prop.Metadata.Visible)
                {
                    if (sections.Exists(p => p == prop.Metadata.Category))
                    {
                        if (i == position)
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (i == position)
                        {
                            break;
                        }
                        else
                        {
                            sections.Add(prop.Metadata.Category);
                            ++i;
                            if (i == position)
                            {
                                break;
                            }
                        }
                    }
                    ++i;
                }
                count++;
            }
            return count;
        }

        protected bool IsHeader(int position)
        {
            // A section is chosen once the position no longer exceeds count plus its property
            // count, and the position is a header only if it equals count. For position 3: A gives
            // 3 > 0 + 2, so count becomes 3; B's test 3 > 4 fails and 3 equals count, so it is a
            // header.
            int count = 0;
            List<string> sections = Datas.ModelData.Properties.Where(i => i.Metadata.Visible).Select(p => p.Metadata.Category).Distinct().ToList();
            foreach (var section in sections)
            {
                var numProps = Datas.ModelData.Properties.Count(i => i.Metadata.Visible && i.Metadata.Category == section);
                if (position > count + numProps)
                {
                    count += numProps + 1;
                }
                else
                {
                    if (position == count)
                    {
                        return true;
                    }

                    return false;
                }
            }
            return false;
        }
    }
}
