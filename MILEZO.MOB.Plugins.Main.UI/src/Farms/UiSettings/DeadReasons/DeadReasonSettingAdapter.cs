/*
 * Flattens the dead-reason setting properties into a list with a header row before each category.
 * Only visible properties count, and categories appear in the order they first occur among visible
 * properties. ItemCount, IsHeader, GetItemIdentifier and GetAdaptorIndexFromData rebuild this
 * layout from Datas on every call. GetItem uses GetItemIdentifier to turn an adapter position into
 * an index in Properties.
 */
using System.Linq;

using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings.UiSettingData.DeadReasons;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Main.UI.Farms.UiSettings.DeadReasons
{
    internal class DeadReasonSettingAdapter : PropertyListAddAdapter
    {
        #region Fields - Private

        private ModelData<DeadReasonSettingData> mDatas;

        #endregion

        #region Properties - Public

        /// <summary>
        /// Null becomes an empty ModelData, so Datas itself is never null. The list is refreshed
        /// only when a different instance is assigned, so changes made inside the same instance
        /// need their own notification.
        /// </summary>
        public ModelData<DeadReasonSettingData> Datas
        {
            get { return mDatas; }
            set
            {
                if (value == null)
                {
                    value = new ModelData<DeadReasonSettingData>();
                }
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        #endregion

        #region Constructors - Public

        public DeadReasonSettingAdapter(ModelData<DeadReasonSettingData> data)
        {
            Datas = data;
        }

        #endregion

        #region Methods - Protected

        protected override IObjProperty GetItem(int position)
        {
            int identifier = GetItemIdentifier(position);

            return Datas.Properties.ElementAt(identifier);
        }

        public override int GetItemViewType(int position)
        {
            // Headers get view type 0 without calling GetItem, whose mapping is meant only for
            // property rows.
            if (IsHeader(position)) return 0;

            return GetItemViewType(position, GetItem(position));
        }

        public override int ItemCount
        {
            get
            {
                var distinctCategorySections = Datas.Properties.Where(i => i.Metadata.Visible).
                    Select(p => p.Metadata.Category).Distinct().ToList();

                // Example: visible properties A1 and A2 in category A and B1 in category B give 3
                // + 2 = 5 rows: header A, A1, A2, header B, B1.
                return Datas.Properties.Count(p => p.Metadata.Visible) + distinctCategorySections.Count;
            }
        }

        /// <summary>
        /// Returns the adapter position of a visible property matched by Metadata.Id, or -1 if it
        /// is hidden or absent. In the A/B example, for B1 section A adds 2 + 1, giving 3, then B1
        /// raises it to 4.
        /// </summary>
        protected int GetAdaptorIndexFromData(IObjProperty property)
        {
            var index = 0;

            var distinctCategorySections = Datas.Properties.Where(i => i.Metadata.Visible).
                Select(p => p.Metadata.Category).Distinct().ToList();

            foreach (var section in distinctCategorySections)
            {
                //header count is included.
                if (section == property.Metadata.Category)
                {
                    var items = Datas.Properties.Where(i => i.Metadata.Visible == true && i.Metadata.Category == section);
                    foreach (var item in items)
                    {
                        index = index + 1;
                        if (item.Metadata.Id == property.Metadata.Id)
                        {
                            return index;
                        }
                    }
                }
                else
                {
                    //sectionString is present but the property is not in the expected section so we are skipping
                    var itemCount = Datas.Properties.Where(i =>
                            i.Metadata.Visible == true && i.Metadata.Category == section)
                        .Count();
                    index = index + itemCount + 1; //incrementing index by the count of properties present in the section.
                }
            }

            return -1;
        }

        /// <summary>
        /// Counts rows while walking Properties: the first property of each category adds a header
        /// row and each visible property adds one row, while hidden ones only advance index. For
        /// position 2 in the A/B example, A1 brings positionTrack to 2 and index to 1, then A2
        /// breaks the loop and 1 is returned. The result matches IsHeader only while each
        /// category's visible properties sit next to each other.
        /// </summary>
        protected int GetItemIdentifier(int position)
        {
            var index = 0;
            var positionTrack = 0;
            var visibleSections = new System.Collections.Generic.List<string>();
            System.Action<string> checkHeader = (section) =>
            {
                if (!visibleSections.Exists(p => p == section))
                {
                    visibleSections.Add(section);
                    positionTrack = positionTrack + 1;
                }
            };

            foreach (var prop in Datas.Properties)
            {
                if (prop.Metadata.Visible)
                {
                    if (positionTrack == position) break;
                    checkHeader(prop.Metadata.Category);
                    if (positionTrack == position) break;
                    positionTrack = positionTrack + 1;
                }
                index = index + 1;
            }

            return index;
        }

        protected bool IsHeader(int position)
        {
            //get the list of sections.
            var index = 0;

            var distinctCategorySections = Datas.Properties.Where(i => i.Metadata.Visible).
                Select(p => p.Metadata.Category).Distinct().ToList();

            foreach (var section in distinctCategorySections)
            {
                var itemCount = Datas.Properties.Where(i =>
                        i.Metadata.Visible && i.Metadata.Category == section)
                    .Count();

                // The position lies beyond this section's header and items, so they are skipped.
                // With A holding 2 items, position 3 moves index to 3, where header B matches;
                // position 2 fails this test and is not 0, so it returns false.
                if (position > index + itemCount)
                {
                    index = index + itemCount + 1; //incrementing count as sectionString are present at the top of each item group
                }
                else if (position == index)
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

        #endregion
    }
}
