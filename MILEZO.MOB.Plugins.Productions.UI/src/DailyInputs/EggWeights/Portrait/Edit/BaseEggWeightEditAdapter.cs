/*
 * Presents the properties of an egg weight model as a sectioned list for editing, with one header
 * row per category followed by that category's visible properties. Rows and indexes into the full
 * property list are converted both ways by walking the properties: GetItemIdentifier maps a row to
 * a property, GetAdaptorIndexFromData maps a property back to its row, and IsHeader detects header
 * rows. Row types come from these and a write permission check, and property change notifications
 * become row updates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggWeights;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Portrait;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggWeights.Portrait.Edit
{
    internal class BaseEggWeightEditAdapter<TData> : PropertyListEditAdapter
        where TData : class, IEggWeight, new()
    {
        /// <summary>
        /// Backing field for Datas; after construction it is never null, because the setter
        /// substitutes an empty instance.
        /// </summary>
        private EggWeightData<TData> mDatas;
        /// <summary>
        /// Notes that the Datas property can be changed
        /// </summary>
        public new EggWeightData<TData> Datas
        {
            get { return mDatas; }
            set
            {
                // A null assignment becomes an empty data object, so the other members can use
                // Datas without null checks.
                if (value == null)
                {
                    value = new EggWeightData<TData>();
                }

                // Reference comparison: assigning the same instance again does not refresh the
                // list.
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public BaseEggWeightEditAdapter(EggWeightData<TData> datas)
        {
            Datas = datas;
        }

        protected override IObjProperty GetItem(int position)
        {
            // The returned index counts invisible properties too, so it addresses the full
            // Properties list rather than the visible subset.
            var index = GetItemIdentifier(position);
            return Datas.ModelData.Properties.ElementAt(index);
        }

        public override int GetItemViewType(int position)
        {
            if (IsHeader(position))
            {
                return (int)ViewType.Header;
            }

            // Non-header rows get their type from the property-aware overload below.
            return this.GetItemViewType(position, GetItem(position));
        }

        public override int ItemCount
        {
            get
            {
                if (Datas != null)
                {
                    // One header row per distinct category among visible properties: 2 visible
                    // items in A and 3 in B give 5 + 2 = 7 rows.
                    List<string> sections = Datas.ModelData.Properties.Where(i => i.Metadata.Visible).Select(p => p.Metadata.Category).Distinct().ToList();
                    return (Datas.ModelData.Properties.Count(p => p.Metadata.Visible) + sections.Count);
                }

                return 0;
            }
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // The model is marked dirty by property id whatever isDirty holds, before the base
            // adapter records the change.
            Datas.ModelData.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }
        protected override int GetItemViewType(int position, IObjProperty property)
        {
            // Without this permission every non-header row is shown read-only, ahead of the base
            // view type choice.
            if (!MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_IN))
                return (int)ViewType.ReadOnly;

            return base.GetItemViewType(position, property);
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (var propId in propChangedList)
            {
                var modelItem = Datas.ModelData.Properties.Find(p => p.Metadata.Id == propId);
                // Ids with no matching property are skipped.
                if (modelItem != null)
                {
                    var mappedIndex = GetAdaptorIndexFromData(modelItem);
                    NotifyItemChanged(mappedIndex);
                }
            }
        }

        protected int GetAdaptorIndexFromData(IObjProperty property)
        {
            // Sections are visited in order of first visible appearance, and each earlier section
            // adds its header plus its visible items. With A holding 2 and B holding 3, index
            // reaches 3 after A, then 4 and 5 for B's items, so B's second item is row 5.
            int index = 0;
            List<string> sections = Datas.ModelData.Properties.Where(i => i.Metadata.Visible).Select(p => p.Metadata.Category).Distinct().ToList();
            foreach (string section in sections)
            {
                if (section == property.Metadata.Category)
                {
                    var properties = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section);
                    foreach (var item in properties)
                    {
                        index += 1;
                        if (item.Metadata.Id == property.Metadata.Id)
                        {
                            return index;
                        }
                    }

                    continue;
                }

                var count = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section).Count();
                index += (count + 1);
            }

            // Reached when the property is invisible or no visible property has its id.
            return -1;
        }

        protected int GetItemIdentifier(int position)
        {
            // index counts every property, visible or not. sectionCounter is the row number,
            // advancing once for each new category's header and once per visible item. The loop
            // stops when it reaches the requested row.
            int index = 0;
            int sectionCounter = 0;
            List<string> sections = new List<string>();

            foreach (var prop in Datas.ModelData.Properties)
            {
                if (prop.Metadata.Visible)
                {
                    if (sections.Exists(p => p == prop.Metadata.Category))
                    {
                        if ((sectionCounter) == position)
                            break;
                    }
                    else
                    {
                        // Checked before the header is counted, so a header row yields the index
                        // of the property that opens its section.
                        if ((sectionCounter) == position)
                            break;

                        sections.Add(prop.Metadata.Category);
                        sectionCounter++;
                        // With A = P0, P1 and B = P2, row 1 stops here at P0 (index 0), and row 4
                        // stops here at P2 (index 2).
                        if ((sectionCounter) == position)
                            break;
                    }
                    sectionCounter++;
                }
                index++;
            }
            return index;
        }

        protected bool IsHeader(int position)
        {
            // start is the row of the current section's header; a section spans rows start through
            // start + count.
            int start = 0;
            List<string> sections = Datas.ModelData.Properties.Where(i => i.Metadata.Visible).Select(p => p.Metadata.Category).Distinct().ToList();
            foreach (string section in sections)
            {
                var count = (Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section).Count());

                // With A holding 2 and B holding 3, row 3 skips A (3 > 2) and is B's header, while
                // row 2 stays in A and is not a header.
                if (position > (start + count))
                {
                    start += count + 1;
                    continue;
                }

                return position == start;
            }

            // Rows past the last section are not headers.
            return false;
        }
    }
}
