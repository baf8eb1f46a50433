/*
 * Shows a move-in model's properties as a flat list for the base property adapter, with one header
 * row ahead of each category that has visible properties and hidden properties left out. Positions
 * are mapped to property indexes by walking Datas.Properties. Header checks, the row count and
 * reverse lookups for change notifications recompute the categories from the same list on each
 * call. Headers use view type 0, and property rows use a fixed type when the move-in write
 * permission is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Edit
{
    internal class BaseMoveInEditAdapter<TData> : PropertyListEditAdapter
        where TData : class, IFarmModel, new()
    {
        #region Variables

        private ModelData<TData> mDatas;

        #endregion

        #region Properties

        public ModelData<TData> Datas
        {
            get => mDatas;
            // Null becomes an empty ModelData so other members can read Datas.Properties without a
            // null check. A refresh is raised only when the reference changes, and the constructor
            // goes through this setter too.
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

        #endregion

        #region Constructors

        public BaseMoveInEditAdapter(ModelData<TData> datas)
        {
            Datas = datas;
        }

        #endregion

        #region Methods

        protected override IObjProperty GetItem(int position)
        {
            int identifier = GetItemIdentifier(position);
            return Datas.Properties.ElementAt(identifier);
        }

        public override int GetItemViewType(int position)
        {
            //header
            if (IsHeader(position))
            {
                return 0;
            }

            return GetItemViewType(position, GetItem(position));
        }

        public override int ItemCount
        {
            get
            {
                //Count includes header for each section.
                if (Datas != null)
                {
                    var sections = Datas.Properties
                                        .Where(i => i.Metadata.Visible)
                                        .Select(p => p.Metadata.Category)
                                        .Distinct()
                                        .ToList();
                    // Each section adds one header row; visible A1, A2 and B2 in categories A and
                    // B give 3 rows plus 2 headers, so 5.
                    return Datas.Properties.Count(p => p.Metadata.Visible)
                           + sections.Count();
                }

                return 0;
            }
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // The id is recorded in Datas before the base adapter handles the flag.
            Datas.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

        protected override int GetItemViewType(int position, IObjProperty property)
        {
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_IN))
            {
                return base.GetItemViewType(position, property);
            }

            // Without write permission every property row gets the fixed type 12 rather than the
            // base adapter's choice, while headers keep 0.
            return 12;
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (var propId in propChangedList)
            {
                // Unknown ids are skipped, and a match refreshes only its own row.
                var prop = Datas.Properties.Find(p => p.Metadata.Id == propId);
                if (prop != null)
                {
                    var indexInAdaptor = GetAdaptorIndexFromData(prop);
                    NotifyItemChanged(indexInAdaptor);
                }
            }
        }

        /// <summary>
        /// Walks sections in the order their categories first appear among visible properties,
        /// adding each earlier section's item count plus one for its header. Inside the property's
        /// own section the counter rises before the comparison, which steps over that section's
        /// header. For A1, A2 and B2, finding B2 gives 3 after section A and then 4. A hidden or
        /// unlisted property yields -1.
        /// </summary>
        protected int GetAdaptorIndexFromData(IObjProperty property)
        {
            var currentIndex = 0;
            var sections = Datas.Properties
                                .Where(i => i.Metadata.Visible)
                                .Select(p => p.Metadata.Category)
                                .Distinct()
                                .ToList();
            foreach (var section in sections)
            {
                if (section == property.Metadata.Category)
                {
                    var collection = Datas.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section);
                    foreach (var prop in collection)
                    {
                        currentIndex++;
                        if (prop.Metadata.Id == property.Metadata.Id)
                        {
                            return currentIndex;
                        }
                    }

                    continue;
                }

                var count = Datas.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section)
                                 .Count();

                currentIndex += count + 1;
            }

            return -1;
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Maps a position to an index in Datas.Properties, where hidden properties advance the
        /// index but not the position. A category's first property first takes a header position,
        /// and the header and that property both return its index. With A1, A2, hidden B1 and B2,
        /// position 4 passes A's header and items, skips B1, passes B's header and returns 3 for
        /// B2. A position past the end returns the property count.
        /// </summary>
        protected int GetItemIdentifier(int position)
        {
            var currentPosIndex = 0;
            var currentItemIndex = 0;
            var sections = new List<string>();

            foreach (var prop in Datas.Properties)
            {
                //header
                if (prop.Metadata.Visible)
                {
                    if (sections.Exists(p => p == prop.Metadata.Category))
                    {
                        if (currentPosIndex == position)
                        {
                            return currentItemIndex;
                        }
                    }
                    else
                    {
                        if (currentPosIndex == position)
                        {
                            return currentItemIndex;
                        }

                        sections.Add(prop.Metadata.Category);
                        currentPosIndex++;
                        if (currentPosIndex == position)
                        {
                            return currentItemIndex;
                        }

                    }

                    //item
                    currentPosIndex++;
                }

                currentItemIndex++;

            }


            return currentItemIndex;
        }

        /// <summary>
        /// Sections ending before the position are skipped by adding their count plus one, and the
        /// position is a header only if it equals the next section's start. With A1, A2 and B2,
        /// position 3 skips A (3 &gt; 0 + 2) and equals B's start, while 4 does not.
        /// </summary>
        protected bool IsHeader(int position)
        {
            var currentPosIndex = 0;
            var sections = Datas.Properties
                                .Where(i => i.Metadata.Visible)
                                .Select(p => p.Metadata.Category)
                                .Distinct()
                                .ToList();

            foreach (var section in sections)
            {
                var collection = Datas.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section);
                var sectionCount = collection.Count();
                if (position > currentPosIndex + sectionCount)
                {
                    currentPosIndex += sectionCount + 1;
                    continue;
                }

                if (position == currentPosIndex)
                {
                    return true;
                }

                return false;
            }

            return false;
        }

        #endregion
    }
}
