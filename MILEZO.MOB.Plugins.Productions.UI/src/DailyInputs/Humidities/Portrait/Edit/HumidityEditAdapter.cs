/*
 * Feeds a recycler view with the editable properties of a HumidityData, grouped under one header
 * row per category. Rows are laid out as a header for each distinct category of visible
 * properties, followed by that category's visible properties; invisible properties take no row.
 * GetItemIdentifier maps a row to a property index, and IsHeader tells header rows apart.
 * GetAdaptorIndexFromData maps a property back to its row, so NotifyPropertyChanged can redraw
 * single rows. Each of these recomputes the layout from the property list on every call, with no
 * cached positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MOB.Common.Data;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Common.Controls.RecycleView;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Humidities;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Humidities.Portrait.Edit
{
    internal class HumidityEditAdapter : PropertyListEditAdapter
    {
        #region Properties

        private HumidityData mData;
        public HumidityData Data
        {
            get
            {
                return mData;
            }
            // A null value is swapped for an empty HumidityData, so the getter does not return
            // null after a set. The rebind happens only when the reference differs, so assigning
            // the same object again does not redraw.
            set
            {
                if (value == null)
                {
                    value = new HumidityData();
                }

                if (mData != value)
                {
                    mData = value;
                    this.NotifyDataSetChanged();
                }
            }
        }

        #endregion

        #region Construtors

        /// <summary>
        /// The constructor stores the value as given, without the null swap or a redraw.
        /// </summary>
        public HumidityEditAdapter(HumidityData datas)
        {
            mData = datas;
        }

        #endregion

        #region PropertyListEditAdapter

        /// <summary>
        /// For a header position GetItemIdentifier returns the index of the first property of that
        /// section, so callers check IsHeader first, as GetItemViewType does.
        /// </summary>
        protected override IObjProperty GetItem(int position)
        {
            var identifiedPosition = this.GetItemIdentifier(position);
            return this.Data.ModelData.Properties.ElementAt(identifiedPosition);
        }

        public override int GetItemViewType(int position)
        {
            // View type 0 is kept for headers; property rows get their type from the base
            // overload.
            if (this.IsHeader(position))
            {
                return 0;
            }
            return this.GetItemViewType(position, GetItem(position));
        }

        public override int ItemCount
        {
            get
            {
                if (this.Data != null)
                {
                    // Example: visible properties in categories A, A, B give 3 + 2 = 5 rows:
                    // header A, two A rows, header B and one B row.
                    var sections = this.Data.ModelData.Properties.Where(i => i.Metadata.Visible).Select(p => p.Metadata.Category).Distinct().ToList();
                    return this.Data.ModelData.Properties.Where(p => p.Metadata.Visible).Count() + sections.Count();
                }
                return 0;
            }
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (var propId in propChangedList)
            {
                // Ids with no matching property are skipped; Find takes the first property with
                // that id.
                var changedProp = this.Data.ModelData.Properties.Find(p => p.Metadata.Id == propId);

                if (changedProp != null)
                {
                    int realPos = GetAdaptorIndexFromData(changedProp);
                    base.NotifyItemChanged(realPos);
                }
            }
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // The id is added on every call, whether isDirty is true or false, before the base
            // class handles it.
            this.Data.ModelData.DirtyList.Add(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

        /// <summary>
        /// Walks the sections in the same order as ItemCount, adding count plus one for each
        /// section before the property's own. In the A, A, B example the B property lands at 3 + 1
        /// = 4. Returns -1 when the property is not visible or its id is absent.
        /// </summary>
        int GetAdaptorIndexFromData(IObjProperty property)
        {
            int position = 0;
            var sections = this.Data.ModelData.Properties.Where(i => i.Metadata.Visible).Select(p => p.Metadata.Category).Distinct().ToList();
            foreach (var section in sections)
            {
                if (section == property.Metadata.Category)
                {
                    var properties = this.Data.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section);
                    foreach (var prop in properties)
                    {
                        position++;
                        if (prop.Metadata.Id == property.Metadata.Id)
                        {
                            return position;
                        }
                    }
                }
                else
                {
                    var count = this.Data.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section).Count();
                    position += count + 1;
                }
            }

            return -1;
        }

        /// <summary>
        /// Returns an index into the full property list, invisible ones included. A new category
        /// uses one slot for its header and one for its first property. With A, A, B, row 2 is
        /// reached at the second property, giving index 1, and row 4 gives index 2. This walk
        /// follows list order while the other methods group by category, so they agree when each
        /// category's visible properties sit together in the list.
        /// </summary>
        int GetItemIdentifier(int position)
        {
            int identifier = 0;
            int currentPosition = 0;
            List<string> sections = new List<string>();
            foreach (var prop in this.Data.ModelData.Properties)
            {
                if (prop.Metadata.Visible)
                {
                    if (sections.Exists(p => p == prop.Metadata.Category))
                    {
                        if (currentPosition == position)
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (currentPosition == position)
                        {
                            break;
                        }
                        sections.Add(prop.Metadata.Category);
                        currentPosition++;
                        if (currentPosition == position)
                        {
                            break;
                        }
                    }
                    currentPosition++;
                }
                identifier++;
            }
            return identifier;
        }

        /// <summary>
        /// Each section spans rows currentPosition to currentPosition + count; a position past that
        /// skips to the next section, and inside it only the first row is a header. In the A, A, B
        /// example row 3 skips A (3 &gt; 0 + 2) and matches the start of B.
        /// </summary>
        bool IsHeader(int position)
        {
            int currentPosition = 0;
            var sections = this.Data.ModelData.Properties.Where(i => i.Metadata.Visible).Select(p => p.Metadata.Category).Distinct().ToList();
            foreach (var section in sections)
            {
                var count = this.Data.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section).Count();
                if (position > currentPosition + count)
                {
                    currentPosition += (count + 1);
                    continue;
                }
                if (position == currentPosition)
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
