/*
 * Lays out an answer group's visible properties as a flat list grouped by category. Each category,
 * in order of first appearance, gets one header row followed by its visible properties. Row
 * positions map back to indexes in the full property list, hidden properties included. Edits mark
 * the matching property dirty in the model data.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using MILEZO.MOB.Data.Assessments.AnswerGroups;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.Assessments.UI.AnimalDetail
{
    internal class AnimalDetailAdapter : PropertyListEditAdapter
    {

        public ModelData<AnswerGroup> Datas
        {
            get => mDatas;
            // A null value becomes an empty ModelData. The list is refreshed only when a different
            // instance is assigned, so reassigning the same object does not redraw.
            set
            {
                if (value == null)
                {
                    value = new ModelData<AnswerGroup>();
                }

                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        private ModelData<AnswerGroup> mDatas;

        public AnimalDetailAdapter(ModelData<AnswerGroup> data)
        {
            Datas = data;
        }

        protected override IObjProperty GetItem(int position)
        {
            var adapterPosition = GetItemIdentifier(position);
            return Datas.Properties.ElementAt(adapterPosition);
        }

        public override int GetItemViewType(int position)
        {
            if (IsHeader(position))
            {
                // Header rows use view type 0, and other rows take the type the base picks for
                // their property.
                return 0;
            }

            return GetItemViewType(position, GetItem(position));
        }

        public override int ItemCount
        {
            get
            {
                // With visible properties A and B in category X and C in category Y, this gives 3
                // + 2 = 5 rows.
                var numberOfCategories = Datas.Properties
                    .Where(i => i.Metadata.Visible)
                    .Select(p => p.Metadata.Category).Distinct().ToList().Count;

                var rowCount = Datas.Properties.Count(p => p.Metadata.Visible) + numberOfCategories;

                return rowCount;
            }
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            Datas.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

        /// <summary>
        /// Walks all properties but counts rows only for visible ones, and returns the property
        /// index for the row; a header row maps to the first property of its category. Tracing A, B
        /// (X) and C (Y): rows 0 and 1 give 0, row 2 gives 1, and rows 3 and 4 give 2. A position
        /// past the end returns the property count.
        /// </summary>
        protected int GetItemIdentifier(int position)
        {
            var adapI = 0;
            var row = 0;
            var uniqueCategories = new List<string>();

            foreach (var prop in Datas.Properties)
            {
                if (prop.Metadata.Visible)
                {
                    if (uniqueCategories.Exists(p => p == prop.Metadata.Category))
                    {
                        if (row == position)
                        {
                            return adapI;
                        }

                        row += 1;
                    }
                    else
                    {
                        if (row == position)
                        {
                            return adapI;
                        }

                        uniqueCategories.Add(prop.Metadata.Category);
                        row += 1;

                        if (row == position)
                        {
                            return adapI;
                        }

                        row += 1;
                    }
                }

                adapI += 1;
            }

            return adapI;
        }

        protected bool IsHeader(int position)
        {
            var row = 0;
            var uniqueCategories = Datas.Properties
                .Where(i => i.Metadata.Visible)
                .Select(p => p.Metadata.Category).Distinct().ToList();

            foreach (var section in uniqueCategories)
            {
                var count = Datas.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section).Count();

                // Skips a whole section, its header plus count rows. This and the row mapping both
                // assume each category's visible properties are consecutive.
                if (position > row + count)
                {
                    row += count + 1;
                    continue;
                }

                if (position == row)
                {
                    return true;
                }

                return false;
            }

            return false;
        }
    }
}
