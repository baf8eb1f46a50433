/*
 * Presents the properties of a weight record as a flat list of rows, where each category of
 * visible properties starts with a header row followed by that category's visible properties.
 * ItemCount, IsHeader and GetAdaptorIndexFromData work out row positions category by category.
 * GetItem maps a row position back to an index in the full property list through
 * GetItemIdentifier. Without the WRITE_MOVE_IN permission, every property row gets view type 12
 * instead of the base adapter's choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Portrait;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Edit
{
    internal class BaseWeightEditAdapter<TData> : PropertyListEditAdapter where TData : class, IWeight, new()
    {
        private WeightData<TData> mDatas;
        public WeightData<TData> Datas
        {
            get => mDatas;
            // A null value is replaced by an empty WeightData, and the list is refreshed only when
            // the reference actually changes.
            set
            {
                if (value == null)
                {
                    value = new WeightData<TData>();
                }

                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public BaseWeightEditAdapter(WeightData<TData> datas)
        {
            Datas = datas;
        }

        /// <summary>
        /// The returned index counts hidden properties too, so it addresses ModelData.Properties
        /// directly; for a header row it lands on the first property of that category.
        /// </summary>
        protected override MILEZO.MOB.Data.Property.IObjProperty GetItem(int position)
        {
            int index = GetItemIdentifier(position);

            var prop = Datas.ModelData.Properties.ElementAt(index);
            return prop;
        }

        public override int GetItemViewType(int position)
        {
            if (IsHeader(position))
            {
                return 0;
            }

            var prop = GetItem(position);
            return GetItemViewType(position, prop);
        }

        /// <summary>
        /// Visible properties plus one header per distinct category among them; for example,
        /// visible properties in categories A, A and B give 3 + 2 = 5 rows.
        /// </summary>
        public override int ItemCount {
            get
            {
                if (Datas != null)
                {
                    var categoeies = Datas.ModelData.Properties.Where(i => i.Metadata.Visible).Select(p => p.Metadata.Category).Distinct().ToList();
                    return Datas.ModelData.Properties.Count(p => p.Metadata.Visible) + categoeies.Count();
                }
                else
                {
                    return 0;
                }
            }
        }

        protected override void SetPropertyDirty(MILEZO.MOB.Data.Property.IObjProperty property, bool isDirty)
        {
            // The model is marked dirty by property id before the base adapter records the change.
            Datas.ModelData.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

        protected override int GetItemViewType(int position, MILEZO.MOB.Data.Property.IObjProperty property)
        {
            if(MILEZO.MOB.Data.Permissions.MilezoPermissionUtil.HasPermission(MILEZO.MOB.Data.Permissions.MilezoPermissionUtil.WRITE_MOVE_IN))
            {
                return base.GetItemViewType(position, property);
            }
            return 12;
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (var propId in propChangedList)
            {
                // Ids with no matching property are skipped.
                var prop = Datas.ModelData.Properties.Find(p => p.Metadata.Id == propId);
                if(prop != null)
                {
                    var position = GetAdaptorIndexFromData(prop);
                    NotifyItemChanged(position);
                }
            }
        }

        /// <summary>
        /// Walks categories in first-seen order; each earlier category adds its header plus its
        /// visible properties, then the target category's properties are counted from its header.
        /// With A holding two properties and B one, B's property is found at 3 + 1 = 4. Returns -1
        /// when no visible property has the given id.
        /// </summary>
        protected int GetAdaptorIndexFromData(MILEZO.MOB.Data.Property.IObjProperty property)
        {
            int index = 0;
            var categoeies = Datas.ModelData.Properties.Where(i => i.Metadata.Visible).Select(p => p.Metadata.Category).Distinct().ToList();
            foreach (var section in categoeies)
            {
                if (section == property.Metadata.Category)
                {
                    var props = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section);
                    foreach (var prop in props)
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
                    var count = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section).Count();
                    index += (count + 1);
                }
            }
            return -1;
        }

        /// <summary>
        /// i counts every property, hidden or not, while positionAcc counts rows, adding one extra
        /// row the first time a category appears. Tracing A1, A2, B1, all visible: position 2 stops
        /// at A2 with i = 1, and position 4 stops at B1 with i = 2, because B's header takes row 3.
        /// </summary>
        protected int GetItemIdentifier(int position)
        {
            int i = 0;
            int positionAcc = 0;
            List<string> categoeies = new List<string>();

            foreach (var prop in Datas.ModelData.Properties)
            {
                if (prop.Metadata.Visible)
                {
                    if (categoeies.Exists(p => p == prop.Metadata.Category))
                    {
                        //header already seen before

                        if (positionAcc == position)
                        {
                            break;
                        }

                    }
                    else
                    {
                        if (positionAcc == position)
                        {
                            break;
                        }

                        categoeies.Add(prop.Metadata.Category);
                        positionAcc++;

                        if (positionAcc == position)
                        {
                            break;
                        }
                    }
                    
                    positionAcc++;
                }
                i++;
            }

            return i;
        }

        protected bool IsHeader(int position)
        {
            int index = 0;
            var categoeies = Datas.ModelData.Properties.Where(i => i.Metadata.Visible).Select(p => p.Metadata.Category).Distinct().ToList();
            foreach (var section in categoeies)
            {   
                var count = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section).Count();
                // Each category spans rows index to index + count, with its header at index; a
                // position beyond that moves on to the next category. With A holding two
                // properties, row 3 passes to B, where index is 3, so it is a header.
                if (position > (index + count))
                {
                    index += count + 1;
                }
                else
                {
                    if (position == index)
                    {
                        return true;
                    }

                    return false;
                }
            }

            return false;
        }

    }
}
