/*
 * Lays out the properties of a dead-bird model as a sectioned list: each distinct category among
 * the visible properties gets a header row, followed by that category's visible properties.
 * GetItemIdentifier, IsHeader and GetAdaptorIndexFromData each rebuild this layout by walking
 * Properties and translate between adapter positions and indexes in Properties. They agree when
 * each category's visible properties sit next to each other in Properties. Header rows use view
 * type 0, and property row types depend on the move-in write permission.
 */
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Portrait;
using System.Linq;
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds;
using System.Collections.Generic;
using MILEZO.MOB.Data.Permissions;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait.Edit
{
    internal class BaseDeadBirdEditAdapter<TData> : PropertyListEditAdapter
        where TData : class, IDeadBird, new()
    {
        #region Attributes

        private DeadBirdData<TData> mDatas;

        #endregion

        #region Properties

        public DeadBirdData<TData> Datas
        {
            get
            {
                return mDatas;
            }
            set
            {
                // Null is replaced by an empty model so the lookups can dereference
                // Datas.ModelData; the list refreshes only when a different instance is assigned.
                if (value == null)
                {
                    value = new DeadBirdData<TData>();
                }
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        #endregion

        #region Public

        public BaseDeadBirdEditAdapter(DeadBirdData<TData> datas)
        {
            Datas = datas;
        }

        protected override IObjProperty GetItem(int position)
        {
            // The result indexes the full Properties list, invisible properties included.
            var itemIndex = GetItemIdentifier(position);
            return Datas.ModelData.Properties.ElementAt(itemIndex);
        }

        public override int GetItemViewType(int position)
        {
            // Checked first because GetItemIdentifier maps a header position to the first property
            // of its section.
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
                if (Datas != null)
                {
                    // Example: visible A and B in category X and C in category Y give 3 properties
                    // plus 2 headers, so 5 rows.
                    var propSections = Datas.ModelData.Properties
                        .Where(i => i.Metadata.Visible)
                        .Select(p => p.Metadata.Category)
                        .Distinct().ToList();
                    return Datas.ModelData.Properties.Count(p => p.Metadata.Visible) + propSections.Count();
                }
                return 0;
            }
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // The model marks the property's Id dirty before the base class updates its own
            // tracking.
            Datas.ModelData.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

        protected override int GetItemViewType(int position, IObjProperty property)
        {
            // Without the move-in write permission every property row gets view type 12 instead of
            // the type the base class picks.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_IN))
            {
                return base.GetItemViewType(position, property);
            }
            return 12;
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (var propId in propChangedList)
            {
                var property = Datas.ModelData.Properties.Find(p => p.Metadata.Id == propId);
                if (property != null)
                {
                    int index = GetAdaptorIndexFromData(property);
                    base.NotifyItemChanged(index);
                }
            }
        }
        #endregion

        #region Privates

        /// <summary>
        /// Inverse of GetItemIdentifier: each earlier section adds its header plus its visible
        /// count, and inside the matching section the counter rises before the comparison, which
        /// skips the header slot. With A and B in X and C in Y, C gives 3 after X, then 4. A
        /// property that is not visible returns -1.
        /// </summary>
        protected int GetAdaptorIndexFromData(IObjProperty property)
        {
            int index = 0;
            var propSections = Datas.ModelData.Properties.Where(i => i.Metadata.Visible).Select(p => p.Metadata.Category).Distinct().ToList();
            foreach (var section in propSections)
            {
                if (section == property.Metadata.Category)
                {
                    IEnumerable<IObjProperty> prop = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section);
                    foreach (IObjProperty prop2 in prop)
                    {
                        index++;

                        if (prop2.Metadata.Id == property.Metadata.Id)
                        {
                            return index;
                        }
                    }
                }
                else
                {
                    int count = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section).Count();
                    index += count + 1;
                }
            }
            return -1;
        }

        /// <summary>
        /// Walks Properties counting one slot per visible property plus one extra the first time a
        /// category appears, and returns how many properties were passed when the count reaches
        /// position. With A and B in X and C in Y, position 2 gives 1 (B) and header position 0
        /// gives 0; invisible properties raise only the result.
        /// </summary>
        protected int GetItemIdentifier(int position)
        {
            int identifier = 0;
            int index = 0;
            List<string> categories = new List<string>();
            foreach (var prop in Datas.ModelData.Properties)
            {
                if (prop.Metadata.Visible)
                {
                    if (categories.Exists(p => p == prop.Metadata.Category))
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
                        else
                        {
                            categories.Add(prop.Metadata.Category);
                            index++;
                            if (index == position)
                            {
                                break;
                            }
                        }
                    }
                    index++;
                }
                identifier++;

            }
            return identifier;
        }

        /// <summary>
        /// Each section spans its header at index and its rows up to index + count. With counts 2
        /// and 1, position 3 is Y's header and 2 is a row; positions past the last section return
        /// false.
        /// </summary>
        protected bool IsHeader(int position)
        {
            int index = 0;
            var propSections = Datas.ModelData.Properties.Where(i => i.Metadata.Visible).Select(p => p.Metadata.Category).Distinct().ToList();
            foreach (var section in propSections)
            {
                int count = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section).Count();
                if (position > index + count)
                {
                    index += count + 1;
                    continue;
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
