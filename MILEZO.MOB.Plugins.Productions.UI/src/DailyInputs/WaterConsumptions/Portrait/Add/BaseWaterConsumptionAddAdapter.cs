/*
 * Lays out water consumption properties as rows grouped under category headers. Each category that
 * has at least one visible property gets one header row, followed by that category's visible
 * properties. ItemCount, IsHeader and GetAdaptorIndexFromData derive this layout from the same
 * Distinct category query. GetItemIdentifier maps a row back to an index in the full property
 * list, so GetItem can fetch it. Every method reads Datas afresh, so assigning Datas re-lays all
 * rows.
 */
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions;
using MILEZO.MOB.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V7.Widget;
using MILEZO.MOB.Data.Property;
using Android.Views;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Add
{
    internal class BaseWaterConsumptionAddAdapter<TData> : PropertyListAddAdapter 
        where TData : class, IWaterConsumption, new()
    {        
        /// <summary>
        /// The setter replaces null, so once the constructor has run this field is never null.
        /// </summary>
        private WaterConsumptionData<TData> mDatas;
        public WaterConsumptionData<TData> Datas { 
            get
            {
                return mDatas;
            }
            // A null value becomes a new empty WaterConsumptionData. A refresh is raised only when
            // the reference changes, so assigning the same object again redraws nothing.
            set
            {
                if (value == null)
                {
                    value = new WaterConsumptionData<TData>();
                }
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        /// <summary>
        /// Goes through the Datas setter, so NotifyDataSetChanged already runs during construction.
        /// </summary>
        public BaseWaterConsumptionAddAdapter(WaterConsumptionData<TData> data)
        {
            Datas = data;
        }

        protected override IObjProperty GetItem(int position)
        {
            // For a header row this resolves to the first property of its category. ElementAt then
            // indexes the full list, invisible properties included.
            int index = GetItemIdentifier(position);
            return Datas.ModelData.Properties.ElementAt(index);
        }
        
        public override int GetItemViewType(int position)
        {
            if (IsHeader(position))
            {
                return (int)ViewType.Header;
            }
            else
            {
                return base.GetItemViewType(position, GetItem(position));
            }
        }        
               
         /// <summary>
         /// Example: visible A1 and A2 in category A and B1 in category B give 3 + 2 = 5 rows:
         /// header A, A1, A2, header B, B1.
         /// </summary>
         public override int ItemCount
        {
            get
            {                
                //Get the names of all the groups that has some items
                List <string> groups = Datas.ModelData.Properties.Where(i => i.Metadata.Visible)
                    .Select(p => p.Metadata.Category)
                    .Distinct()
                    .ToList();
                //Count the visible properties and add one header row per group.
                return Datas.ModelData.Properties.Count(p => p.Metadata.Visible) + groups.Count();
            }
        }


        /// <summary>
        /// Ids that match no property are skipped. Each property found is turned into its row so
        /// only that row is redrawn.
        /// </summary>
        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (string propId in propChangedList)
            {
                IObjProperty prop = Datas.ModelData.Properties.Find(p => p.Metadata.Id == propId);

                if (prop != null)
                {
                    int index = GetAdaptorIndexFromData(prop);
                    this.NotifyItemChanged(index);
                }
            }
        }

        /// <summary>
        /// Adds each earlier group's size plus its header, then counts through the matching group
        /// starting after its header. In the example, B1 gives 2 + 1 = 3, then 4. A property that
        /// is not visible yields -1.
        /// </summary>
        protected int GetAdaptorIndexFromData(IObjProperty property)
        {
            int index = 0;

            List<string> groups = Datas.ModelData.Properties.Where(i => i.Metadata.Visible)
                    .Select(p => p.Metadata.Category)
                    .Distinct()
                    .ToList();

            foreach (string section in groups)
            { 
                //if it is the correct section
                if (section == property.Metadata.Category)
                {
                    var sectionPropList = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section);

                    foreach (IObjProperty p in sectionPropList)
                    {
                        index++;
                        if (p.Metadata.Id == property.Metadata.Id)
                        {
                            return index;
                        }
                    }
                }
                else
                {
                    var propCount = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section).Count();
                    index += propCount + 1;
                }
            }
            return -1;
        }
        

        /// <summary>
        /// Walks Properties in list order. It advances the row counter once for each new category's
        /// header and once per visible property, while indexInClass counts every property. For
        /// position 4 in the example it passes A1 and A2, reaches B1's header at 3, then stops on
        /// B1 and returns 2. This matches the grouped layout only when each category's visible
        /// properties sit next to each other in the list.
        /// </summary>
        protected int GetItemIdentifier(int position)
        {
            int indexInClass = 0;
            int index = 0;
            List<string> expensesGroups = new List<string>();

            foreach (IObjProperty prop in Datas.ModelData.Properties)
            {
                if (prop.Metadata.Visible)
                {
                    if (expensesGroups.Exists(p => p == prop.Metadata.Category))
                    {
                        if (index == position)
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (index == position)
                        {
                            break;
                        }

                        expensesGroups.Add(prop.Metadata.Category);
                        index ++;
                        if (index == position)
                        {
                            break;
                        }
                    }

                    index++;
                }

                indexInClass ++;
            }            
            return indexInClass;
        }


        /// <summary>
        /// Skips groups ending before position; the first group reaching it decides, and only its
        /// start row is a header. Position 3 in the example moves past A to start 3, so it is true.
        /// </summary>
        protected bool IsHeader(int position)
        {
            int indexInClass = 0;

            List<string> groups = Datas.ModelData.Properties.Where(i => i.Metadata.Visible)
                    .Select(p => p.Metadata.Category)
                    .Distinct()
                    .ToList();

            foreach (string section in groups)
            {
                var sectionPropList = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section);
                var propCount = sectionPropList.Count();
                //if it is not within the index
                if (position > indexInClass + propCount)
                {
                    indexInClass += propCount + 1;
                }
                else if (position == indexInClass)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }
    }
}
