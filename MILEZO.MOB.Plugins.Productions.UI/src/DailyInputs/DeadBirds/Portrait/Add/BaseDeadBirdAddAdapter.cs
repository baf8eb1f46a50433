/*
 * Shows the visible properties of a dead-bird record as a sectioned list, where each distinct
 * Category among visible properties becomes a header row followed by that category's visible
 * properties. ItemCount, IsHeader and GetAdaptorIndexFromData work out positions from the distinct
 * categories in the order they first appear. GetItemIdentifier walks Properties in order to map a
 * list position back to a property index, skipping hidden properties. GetItem and GetItemViewType
 * build on these mappings, and NotifyPropertyChanged uses the reverse mapping to refresh single
 * rows. Positions are recomputed from Datas on every call.
 */
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Portrait;
using MILEZO.MOB.UI.Property;

using IObjProperty = MILEZO.MOB.Data.Property.IObjProperty;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait.Add
{
    /// <summary>
    ///     텝 RecyclerView에 사용되는 어댑터
    /// </summary>
    /// <typeparam name="TData">형식</typeparam>
    internal class BaseDeadBirdAddAdapter<TData> : PropertyListAddAdapter
            where TData : class, IDeadBird, new()
    {
        private DeadBirdData<TData> mDatas;
        public DeadBirdData<TData> Datas
        {
            get
            {
                return mDatas;
            }
            set
            {
                // A null value is replaced by an empty instance, so Datas itself is never null
                // after construction.
                if (value == null)
                    value = new DeadBirdData<TData>();

                // 기존과 다를 때만 갱신
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public BaseDeadBirdAddAdapter(DeadBirdData<TData> data)
        {
            // Goes through the setter, so a null argument becomes an empty instance and the list
            // is notified.
            Datas = data;
        }

        protected override IObjProperty GetItem(int position)
        {
            // On a header position this resolves to the first property of that section.
            int index = GetItemIdentifier(position);
            return Datas.ModelData.Properties.ElementAt(index);
        }

        /// <summary>
        /// 지정된 인덱스를 부분의 항목의 종류를 반환한다.
        /// </summary>
        /// <remarks>
        /// Sample data source 이다.
        /// <example>
        /// Item0 : Header
        ///     Sub Item0-0
        /// Item1 : Header
        /// Item2 : Header
        ///     Sub Item2-0
        ///     Sub Item2-1
        /// Item3 : Header
        /// </example>
        /// </remarks>
        /// <param name="position">인덱스</param>
        public override int GetItemViewType(int position)
        {
            // 해당 항목이 헤더일 경우
            if (IsHeader(position))
                return 0;

            // Reached only for property rows, because header rows always report view type 0.
            return GetItemViewType(position, GetItem(position));
        }

        /// <summary>
        /// 시트에 보여지는 모든 항목의 수를 반환한다.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                List<string> uniqueSections = Datas.ModelData.Properties
                    .Where(i => i.Metadata.Visible)
                    .Select(p => p.Metadata.Category)
                        .Distinct()
                        .ToList();


                // Example: A1 and A2 in category A and B1 in category B, all visible, give 3
                // property rows plus 2 headers, so 5 rows.
                return (Datas.ModelData.Properties.Count(p => p.Metadata.Visible) + uniqueSections.Count());
            }
        }

        /// <summary>
        /// Notifies that the property that has the specified property ID has changed.
        /// </summary>
        /// <param name="propChangedList">The list of the property ID.</param>
        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (var propId in propChangedList)
            {
                // Takes the first property whose Id matches, and ids with no match are skipped.
                IObjProperty prop = Datas.ModelData.Properties.Find((p) => p.Metadata.Id == propId);

                if (prop != null)
                {
                    int index = GetAdaptorIndexFromData(prop);
                    NotifyItemChanged(index);
                }
            }
        }

        /// <summary>
        /// 지정된 속성의 어뎁터에서 인덱스를 반환한다.
        /// </summary>
        /// <param name="property">속성</param>
        protected int GetAdaptorIndexFromData(IObjProperty property)
        {
            // With the A1, A2, B1 example the layout is 0 header A, 1 A1, 2 A2, 3 header B, 4 B1.
            int dataIndex = 0;

            List<string> uniqueSections = Datas.ModelData.Properties
                .Where(i => i.Metadata.Visible)
                .Select(p => p.Metadata.Category)
                .Distinct()
                .ToList();

            foreach (string section in uniqueSections)
            {
                if (section == property.Metadata.Category)
                {
                    var result = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section);

                    foreach (IObjProperty p in result)
                    {
                        ++dataIndex;
                        if (p.Metadata.Id == property.Metadata.Id)
                            return dataIndex;
                    }
                }
                else
                {
                    int childCount = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section).Count();

                    // Passing another section adds its header and its children, so passing A gives
                    // 0+2+1=3, and B1 then gets 4.
                    dataIndex = dataIndex + childCount + 1;
                }
            }
            // Reached when the property is not among the visible rows of its category.
            return -1;
        }

        /// <summary>
        /// 데이터셋에서 요청된 위치의 항목을 가져온다.
        /// </summary>
        protected int GetItemIdentifier(int position)
        {
            int dataPos = 0;
            int myPosition = 0;
            List<string> uniqueSections = new List<string>();

            // Tracing position 4 in the example: A1 moves myPosition to 2, A2 moves it to 3, and
            // B1 opens section B and stops at 4 with dataPos 2.
            foreach (IObjProperty prop in Datas.ModelData.Properties)
            {
                if (prop.Metadata.Visible)
                {
                    if (uniqueSections.Exists(p => p == prop.Metadata.Category))
                    {
                        if (myPosition == position)
                            break;

                        myPosition++;
                    }
                    else
                    {
                        // The position falls on the header of a new section, so the index of that
                        // section's first property is returned.
                        if (myPosition == position)
                            break;

                        uniqueSections.Add(prop.Metadata.Category);

                        // The header slot is consumed, and myPosition now points at this
                        // property's row.
                        myPosition++;
                        if (myPosition == position)
                            break;

                        myPosition++;

                    }
                }
                // Counts hidden properties too, so the result indexes Properties directly.
                dataPos += 1;
            }

            // A position past the last row ends the loop and returns Properties.Count.
            return dataPos;
        }

        /// <summary>
        /// 해당 항목이 헤더 인지 여부
        /// </summary>
        protected bool IsHeader(int position)
        {
            int dataIndex = 0;

            List<string> uniqueSections = Datas.ModelData.Properties
                .Where(i => i.Metadata.Visible)
                .Select(p => p.Metadata.Category)
                .Distinct()
                .ToList();

            foreach (string section in uniqueSections)
            {
                int childCount = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section).Count();

                // The position lies beyond this section's header and children, so dataIndex moves
                // to the next section's header.
                if (position > dataIndex + childCount)
                    dataIndex = dataIndex + childCount + 1;
                else
                {
                    // Only the first slot of a section is its header; IsHeader(3) passes A to
                    // reach dataIndex 3 and returns true, while IsHeader(2) returns false.
                    if (position == dataIndex)
                        return true;

                    return false;
                }
            }
            // Positions past the last row are not treated as headers.
            return false;
        }
    }
}
