/*
 * Turns the properties in Datas into a flat row list: each category with a visible property gets a
 * header row followed by its visible properties, and hidden properties take no row. ItemCount,
 * IsHeader and GetAdaptorIndexFromData walk the categories in order of first visible appearance,
 * while GetItemIdentifier walks the property list itself to map a row back to a list index. Every
 * query recomputes the grouping from Datas, so nothing is cached and assigning a new Datas
 * refreshes the whole list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Add
{
    internal class BaseMoveInAddAdapter<TData> : PropertyListAddAdapter where TData : class, IFarmModel, new()
    {
        private ModelData<TData> mDatas;

        /// <summary>
        /// The setter replaces null with an empty ModelData, so Datas is never null after the
        /// constructor, and it refreshes only when a different instance is assigned.
        /// </summary>
        public ModelData<TData> Datas
        {
            get
            {
                return mDatas;
            }
            set
            {
                if (value == null)
                {
                    value = new ModelData<TData>();
                }
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public BaseMoveInAddAdapter(ModelData<TData> data)
        {
            Datas = data;
        }

        protected override IObjProperty GetItem(int position)
        {
            // The identifier is an index into the full property list, hidden properties included,
            // so ElementAt runs on the unfiltered list.
            int identifier = GetItemIdentifier(position);
            return Datas.Properties.ElementAt(identifier);
        }

        public override int GetItemViewType(int position)
        {
            // Headers use view type 0; other rows let the base overload pick a type from the
            // property.
            if (IsHeader(position))
                return 0;
            return GetItemViewType(position, GetItem(position));
        }

        public override int ItemCount
        {
            get
            {
                // Example: A and B visible in category X and C visible in Y give 3 property rows
                // plus 2 headers, so 5 rows.
                var groupList = Datas.Properties.Where(i => i.Metadata.Visible).Select(p => p.Metadata.Category).Distinct().ToList();
                return Datas.Properties.Count(p => p.Metadata.Visible) + groupList.Count();
            }
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (var propId in propChangedList)
            {
                //find property
                IObjProperty property = Datas.Properties.Find(p => p.Metadata.Id == propId);
                if (property != null)
                {
                    int indexAdaptor = GetAdaptorIndexFromData(property);
                    NotifyItemChanged(indexAdaptor);
                }
            }

        }

        /// <summary>
        /// Each earlier category adds its size plus one for its header, and within the matching
        /// category the count steps once per row. With the layout above, X adds 3 and C is found at
        /// 4. A hidden or unmatched property yields -1.
        /// </summary>
        protected int GetAdaptorIndexFromData(IObjProperty property)
        {
            //Get all properties, categorize them, and get item  at position:
            int count = 0;
            var groupList = Datas.Properties.Where(i => i.Metadata.Visible).Select(p => p.Metadata.Category).Distinct().ToList();
            foreach (var section in groupList)
            {
                if (section == property.Metadata.Category)
                {
                    var data = Datas.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section);
                    foreach (var prop in data)
                    {
                        count += 1;
                        if (prop.Metadata.Id == property.Metadata.Id)
                        {
                            return count;
                        }
                    }//end foreach
                }
                else
                {
                    int countGroup = Datas.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section).Count();
                    count += countGroup + 1;
                }
            }
            return -1;
        }

        /// <summary>
        /// Walks the full list: a hidden property only advances the index, a category not yet seen
        /// first takes a header position, and each visible property takes a row. For position 4 it
        /// passes header 0, A, B and header 3, then stops on C and returns 2; a header position
        /// returns its category's first property. Because it counts in list order, it agrees with
        /// IsHeader only when each category's properties lie together in the list.
        /// </summary>
        protected int GetItemIdentifier(int position)
        {
            // Analysis of section:
            int positionInData = 0;
            int counter = 0;
            var groupList = new List<string>();

            foreach (var prop in Datas.Properties)
            {
                //get only visible property (metadata.visible == true)
                if (prop.Metadata.Visible == false)
                {
                    positionInData += 1;
                    continue;
                }

                if (groupList.Exists(p => p == prop.Metadata.Category))
                {
                    if (counter != position)
                        counter += 1;
                    else
                        break;
                }
                else
                {
                    if (counter != position)
                    {
                        groupList.Add(prop.Metadata.Category);
                        counter += 1;
                        if (counter != position)
                            counter += 1;
                        else
                            break;
                    }
                    else
                        break;
                }
                positionInData += 1;

            }
            return positionInData;
        }

        /// <summary>
        /// positionStart is the current category's header position, and a position past that header
        /// and its rows moves on by the category size plus one. Position 3 skips X (size 2) and
        /// lands on Y's header; positions past the last category return false.
        /// </summary>
        protected bool IsHeader(int position)
        {
            int positionStart = 0;

            var groupList = Datas.Properties.Where(i => i.Metadata.Visible).Select(p => p.Metadata.Category).Distinct().ToList();
            foreach (var section in groupList)
            {
                int countGroup = Datas.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section).Count();
                if (position > (positionStart + countGroup))
                {
                    positionStart += countGroup + 1;
                }
                else
                {
                    if (position == positionStart)
                        return true;
                    else
                        return false;
                }
            }
            return false;
        }
    }//end class
}//end namespace
