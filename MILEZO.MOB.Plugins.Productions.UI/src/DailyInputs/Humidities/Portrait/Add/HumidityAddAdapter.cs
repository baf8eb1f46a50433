namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Humidities.Portrait.Add
{
    using System.Collections.Generic;
    using System.Linq;
    using MILEZO.MOB.Data.Property;
    using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Humidities;
    using MILEZO.MOB.UI.Property;

    /// <summary>
    /// The Daily Input Add/Edit adapter
    /// </summary>
    internal class HumidityAddAdapter : PropertyListAddAdapter
    {
        /// <summary>
        /// The mDatas field.
        /// </summary>
        private HumidityData mDatas;

        /// <summary>
        /// Gets or sets the Datas
        /// </summary>
        public HumidityData Datas
        {
            get
            {
                return this.mDatas;
            }

            set
            {
                // A null value is replaced by an empty HumidityData, so the other members can read
                // Datas without a null check.
                if (value == null)
                {
                    value = new HumidityData();
                }

                // The list is refreshed only when a different instance is assigned. Changing the
                // same instance in place does not refresh it.
                if (this.mDatas != value)
                {
                    this.mDatas = value;
                    this.NotifyDataSetChanged();
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HumidityAddAdapter"/> class
        /// </summary>
        /// <param name="data">The humidity data</param>
        public HumidityAddAdapter(HumidityData data)
        {
            this.Datas = data;
        }

        /// <summary>
        /// Returns a property
        /// </summary>
        /// <param name="position">The adapter position</param>
        /// <returns>the <see cref="IObjProperty"/></returns>
        protected override IObjProperty GetItem(int position)
        {
            // Adapter positions include one header row per category, so the position is first
            // mapped to an index in Properties.
            var index = this.GetItemIdentifier(position);
            return this.Datas.ModelData.Properties.ElementAt(index);
        }

        /// <summary>
        /// Returns the ItemViewType related to the position
        /// </summary>
        /// <param name="position">The position</param>
        /// <returns>The viewtype</returns>
        public override int GetItemViewType(int position)
        {
            if (this.IsHeader(position))
            {
                return (int)ViewType.Header;
            }

            return this.GetItemViewType(position, this.GetItem(position));
        }

        /// <summary>
        /// Gets the adapter item count
        /// </summary>
        public override int ItemCount
        {
            get
            {
                // Each distinct category among the visible properties adds one header row. For
                // example, five visible properties in two categories give a count of 7.
                var headers = this.Datas.ModelData.Properties.Where(i => i.Metadata.Visible).Select(p => p.Metadata.Category).Distinct().ToList();
                return this.Datas.ModelData.Properties.Count(p => p.Metadata.Visible) + headers.Count();
            }
        }

        /// <summary>
        /// Notify changes of property concern by its propId
        /// </summary>
        /// <param name="propChangedList">The property id list</param>
        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (var propId in propChangedList)
            {
                var param = this.Datas.ModelData.Properties.Find(p => p.Metadata.Id == propId);
                if (param != null)
                {
                    var index = this.GetAdaptorIndexFromData(param);
                    this.NotifyItemChanged(index);
                }
            }
        }

        /// <summary>
        /// Returns the position of the adapter according to the property
        /// </summary>
        /// <param name="property">The property</param>
        /// <returns>The position of the adapter according to the property</returns>
        private int GetAdaptorIndexFromData(IObjProperty property)
        {
            // Positions are counted as each section's header followed by its visible properties.
            // The first property of the first section is at position 1, because its header is at
            // 0.
            var index = 0;
            var headers = this.Datas.ModelData.Properties.Where(i => i.Metadata.Visible).Select(p => p.Metadata.Category).Distinct().ToList();
            foreach (var section in headers)
            {
                if (section == property.Metadata.Category)
                {
                    var sectionProperties = this.Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section);
                    foreach (var sectionProperty in sectionProperties)
                    {
                        index++;
                        if (sectionProperty.Metadata.Id == property.Metadata.Id)
                        {
                            return index;
                        }
                    }
                }
                else
                {
                    var properties = this.Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section);
                    // A section that is skipped moves the index past its properties plus its own
                    // header.
                    index = index + properties.Count() + 1;
                }
            }

            // A property that is hidden, or not found in any visible section, gives -1.
            return -1;
        }

        /// <summary>
        /// Method to return the real index according to the adapter position
        /// </summary>
        /// <param name="position">The adapter position</param>
        /// <returns>The real index</returns>
        private int GetItemIdentifier(int position)
        {
            // This walks Properties in stored order, counting visible rows and inserting a header
            // the first time each category appears. It returns the index of the property drawn at
            // the position. The mapping only agrees with the header layout when properties of the
            // same category are stored next to each other.
            var index = 0;
            var visibleCount = 0;

            List<string> sections = new List<string>();
            foreach (var prop in this.Datas.ModelData.Properties)
            {
                if (prop.Metadata.Visible == true)
                {
                    if (sections.Exists(p => p == prop.Metadata.Category))
                    {
                        if (visibleCount == position)
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (visibleCount == position)
                        {
                            break;
                        }
                        else
                        {
                            // Reaching a new category adds its header row first, so the counter
                            // moves once for the header and once more for the property.
                            sections.Add(prop.Metadata.Category);
                            visibleCount++;
                            if (visibleCount == position)
                            {
                                break;
                            }
                        }
                    }

                    visibleCount++;
                }

                // Hidden properties are skipped for counting, but they still advance the index
                // into Properties.
                index++;
            }

            return index;
        }

        /// <summary>
        /// Method to return if the position is a header
        /// </summary>
        /// <param name="position">The adapter position</param>
        /// <returns>True if the item is a header</returns>
        private bool IsHeader(int position)
        {
            // tmp holds the position of the current section's header. A section covers tmp through
            // tmp plus its count.
            var tmp = 0;
            var headers = this.Datas.ModelData.Properties.Where(i => i.Metadata.Visible).Select(p => p.Metadata.Category).Distinct().ToList();
            foreach (var section in headers)
            {
                var count = this.Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section).Count();
                if (position > tmp + count)
                {
                    tmp = tmp + count + 1;
                }
                else
                {
                    // Inside a section, only its first position is the header.
                    return position == tmp ? true : false;
                }
            }

            // A position past every section is not treated as a header.
            return false;
        }
    }
}
