/*
 * Flattens the model's visible properties into a sectioned list for a RecyclerView, where each
 * distinct category among visible properties gets one header row followed by that category's
 * visible properties. GetItemIdentifier maps a row position to an index in Properties, and
 * IsHeader decides whether a position is a header. GetAdaptorIndexFromData maps a property back to
 * its row, which NotifyPropertyChanged uses to refresh single rows. Without write permission every
 * non-header row is shown read-only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggCounts;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggCounts.Portrait;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggCounts.Portrait.CustomHolder;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggCounts.Portrait.Edit
{
    internal class BaseEggCountEditAdapter<TData> : PropertyListEditAdapter
        where TData : class, IEggCount, new()
    {
        /// <summary>
        /// Holds the egg-count data whose ModelData.Properties drives every position calculation
        /// below.
        /// </summary>
        EggCountData<TData> mDatas;

        public EggCountData<TData> Datas
        {
            get { return mDatas; }
            set
            {
                // A null assignment becomes an empty container, so later reads of Datas never meet
                // null, and the list is refreshed only when a different instance is assigned.
                if (value == null)
                {
                    value = new EggCountData<TData>();
                }

                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public BaseEggCountEditAdapter(EggCountData<TData> datas)
        {
            Datas = datas;
        }

        protected override IObjProperty GetItem(int position)
        {
            int index = GetItemIdentifier(position);

            var properties = Datas.ModelData.Properties;

            // When position is past the last row, GetItemIdentifier returns Properties.Count and
            // ElementAt throws.
            return properties.ElementAt(index);
        }

        public override Int32 GetItemViewType(int position)
        {
            if (IsHeader(position))
            {
                return (int)PropertyViewType.Header;
            }
            var data = this.GetItem(position);

            return this.GetItemViewType(position, data);
        }

        public override Int32 ItemCount
        {
            get
            {
                if (Datas != null)
                {
                    // There is one row per visible property plus one header per distinct category
                    // among them, so three visible properties in categories A, A and B give 3 + 2
                    // = 5. Hidden properties add nothing, and their categories get no header
                    // unless a visible property shares them.
                    List<string> sectionsThatMatch = Datas.ModelData.Properties
                                                          .Where(i => i.Metadata.Visible)
                                                          .Select(p => p.Metadata.Category)
                                                          .Distinct()
                                                          .ToList<string>();

                    return Datas.ModelData.Properties.Count(p => p.Metadata.Visible) + sectionsThatMatch.Count();
                }
                else
                {
                    return 0;
                }
            }
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // The model is marked dirty by the property id alone, and isDirty is only passed on to
            // the base class.
            Datas.ModelData.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

        /// <summary>
        /// We will override this function to always return the read-only row type
        /// if the current role does not have write permission.
        /// </summary>
        protected override int GetItemViewType(int position, IObjProperty property)
        {
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_IN))
            {
                return base.GetItemViewType(position, property);
            }

            return (int)PropertyViewType.ReadOnlyPropertyRow;
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            // Find returns the first property with the given id, and ids with no matching property
            // are skipped.
            foreach (string propId in propChangedList)
            {
                IObjProperty prop = null;

                prop = Datas.ModelData.Properties.Find(p => p.Metadata.Id == propId);
                if (prop != null)
                {
                    // For a hidden property this is -1.
                    var adaptorIndex = GetAdaptorIndexFromData(prop);

                    NotifyItemChanged(adaptorIndex);
                }
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            RecyclerView.ViewHolder result = base.OnCreateViewHolder(parent, viewType);

            // When the base class creates no holder for viewType, the row is treated as a section
            // header and gets the header layout.
            if (result == null)
            {
                var rowView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_row_header, parent, false);
                result = new HeaderHolder(rowView);
            }

            return result;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            int viewType = GetItemViewType(position);

            switch ((CustomViewType)viewType)
            {
                // For the custom header type the editing state is computed and stored in
                // ViewStates under its id before the header text is bound.
                case CustomViewType.CustomHeader:
                    {
                        var prop = GetItem(position);
                        var viewState = GetViewState(prop);
                        ViewStates[viewState.Id] = viewState;
                        this.BindCustomRowView(holder, viewType, prop, viewState);
                    }
                    break;
                default:
                    base.OnBindViewHolder(holder, position);
                    break;
            }
        }

        private void BindCustomRowView(
            RecyclerView.ViewHolder holder,
            Int32 viewType,
            IObjProperty property,
            PropertyEditingState viewState)
        {
            // The cast with as yields null for any holder that is not a HeaderHolder.
            var headerHolder = holder as HeaderHolder;

            headerHolder.ItemView.ContentDescription = property.Metadata.Id;

            headerHolder.HeaderText.Text = property.Metadata.DisplayCategory;
        }

        /// <summary>
        /// Walks the distinct visible categories in first-seen order. Each earlier section adds its
        /// visible count plus one for its header, and inside the matching section each property
        /// adds one, the first step also passing that section's header. With [A1, A2, B1], section
        /// A adds 2 + 1 = 3, then B1 adds 1, giving row 4. Hidden or unknown properties return -1.
        /// </summary>
        protected Int32 GetAdaptorIndexFromData(IObjProperty property)
        {
            Int32 index = 0;

            List<string> sectionsThatMatch = Datas.ModelData.Properties
                                                      .Where(i => i.Metadata.Visible)
                                                      .Select(p => p.Metadata.Category)
                                                      .Distinct()
                                                      .ToList<string>();

            foreach (string section in sectionsThatMatch)
            {
                if (section == property.Metadata.Category)
                {
                    var propsThatMatch = Datas.ModelData.Properties
                                                .Where(i => i.Metadata.Visible && i.Metadata.Category == section);

                    foreach (IObjProperty prop in propsThatMatch)
                    {
                        index++;

                        if (prop.Metadata.Id == property.Metadata.Id)
                        {
                            return index;
                        }
                    }
                }
                else
                {
                    var propsCount = Datas.ModelData.Properties
                                          .Where(i => i.Metadata.Visible && i.Metadata.Category == section).Count();
                    // The extra one counts the section's header row.
                    index += propsCount + 1;
                }
            }

            return -1;
        }

        /// <summary>
        /// Walks Properties in list order, counting rows. The first visible property of a new
        /// category counts its header and itself, later ones count one row, and hidden properties
        /// only advance dataIndex. With [A1, A2, B1], positions 0 and 1 give 0, position 2 gives 1,
        /// and positions 3 and 4 give 2, so a header position yields the first property of its
        /// section. This count matches IsHeader and GetAdaptorIndexFromData only when visible
        /// properties of one category sit next to each other in Properties.
        /// </summary>
        protected Int32 GetItemIdentifier(Int32 position)
        {
            Int32 dataIndex = 0;
            Int32 index = 0;
            List<String> categories = new List<string>();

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
                    else if (index == position)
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
                    index++;
                }
                dataIndex++;
            }

            return dataIndex;
        }

        /// <summary>
        /// Steps section by section. While position lies beyond the current section's header and
        /// rows (index + count), index jumps by count + 1; otherwise the position is a header only
        /// when it equals that section's start. With sections A (2 rows) and B (1 row), positions 0
        /// and 3 are headers, and positions past the last row return false.
        /// </summary>
        protected bool IsHeader(Int32 position)
        {
            Int32 index = 0;
            List<string> sectionsThatMatch = Datas.ModelData.Properties
                                                      .Where(i => i.Metadata.Visible)
                                                      .Select(p => p.Metadata.Category)
                                                      .Distinct()
                                                      .ToList<string>();

            foreach (string section in sectionsThatMatch)
            {
                var secCount = Datas.ModelData.Properties
                                        .Where(i => i.Metadata.Visible && i.Metadata.Category == section).Count();

                if (position > index + secCount)
                {
                    index += secCount + 1;
                }
                else
                {
                    if (position == index)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return false;
        }
    }
}
