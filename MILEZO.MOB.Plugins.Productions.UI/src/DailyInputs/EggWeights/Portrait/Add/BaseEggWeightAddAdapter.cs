/*
 * Presents an egg weight record's properties as a sectioned list: each category with at least one
 * visible property gets a header row, followed by its visible properties. Adapter positions are
 * recomputed on every call by walking ModelData.Properties in order. ItemCount, IsHeader,
 * GetItemIdentifier and GetAdaptorIndexFromData each rebuild the same header-plus-rows layout, so
 * they agree only while that list and its visibility flags stay unchanged between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggWeights;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Portrait;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggWeights.Portrait.Add
{
    internal class BaseEggWeightAddAdapter<TData> : PropertyListAddAdapter where TData : class, IEggWeight, new()
    {
        private EggWeightData<TData> mDatas;

        public EggWeightData<TData> Datas
        {
            get { return mDatas; }
            set
            {
                // A null assignment is replaced by an empty instance so the other members can use
                // Datas without null checks. The list is refreshed only when a different reference
                // is assigned.
                if (value == null)
                {
                    value = new EggWeightData<TData>();
                }

                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public BaseEggWeightAddAdapter(EggWeightData<TData> data)
        {
            Datas = data;
        }

        /// <summary>
        /// Converts the adapter position to an index into the full property list, hidden properties
        /// included, and returns that property. GetItemViewType checks IsHeader first, so this is
        /// reached only for row positions there.
        /// </summary>
        protected override IObjProperty GetItem(int position)
        {
            var _pos = GetItemIdentifier(position);

            var _result = Datas.ModelData.Properties.ElementAt(_pos);

            return _result;

        }

        public override int GetItemViewType(int position)
        {
            // Headers use view type 0; property rows take their type from the base overload that
            // inspects the property.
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
                // There is one row per visible property plus one header per distinct category
                // among them. For example, two visible properties in category A and one in B give
                // 3 + 2 = 5 rows.
                var _sections = Datas.ModelData.Properties.ToList().Where(i => i.Metadata.Visible).Select(p => p.Metadata.Category).Distinct().ToList();

                var _propertyCount = Datas.ModelData.Properties.Count(p => p.Metadata.Visible);

                return _propertyCount + _sections.Count();
            }
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (var propId in propChangedList)
            {
                var _property = Datas.ModelData.Properties.Find(p => p.Metadata.Id == propId);

                if (_property != null)
                {
                    var _index = GetAdaptorIndexFromData(_property);
                    NotifyItemChanged(_index);
                }
            }
        }

        /// <summary>
        /// Returns the adapter position of a property, or -1 when it is not reached. Each earlier
        /// section moves the index past its header and rows. Inside the matching section the index
        /// is advanced before each comparison, so the first property lands one below the header.
        /// With section A holding 2 rows, the first B property gives 3 + 1 = 4.
        /// </summary>
        protected int GetAdaptorIndexFromData(IObjProperty property)
        {
            int _index = 0;

            var _sections = Datas.ModelData.Properties.ToList().Where(i => i.Metadata.Visible).Select(p => p.Metadata.Category).Distinct().ToList();

            foreach (var section in _sections)
            {
                if (section == property.Metadata.Category)
                {
                    var _props = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section);

                    foreach (var prop in _props)
                    {
                        _index++; //move index 1 below header

                        if (prop.Metadata.Id == property.Metadata.Id)
                        {
                            return _index;
                        }
                    }
                }
                else
                {
                    var _propCount = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section).Count();

                    _index += _propCount + 1; //move index down the length of this section

                }
            }

            return -1;
        }

        /// <summary>
        /// Walks the full list, advancing _index for every property and _counter only for visible
        /// ones. A visible property that opens a new category adds one more step of _counter for
        /// its header, and the walk stops when _counter reaches the position. For three visible
        /// properties in categories A, A and B, position 4 counts header A, two A rows and header
        /// B, and returns index 2.
        /// </summary>
        protected int GetItemIdentifier(int position)
        {
            int _index = 0;
            int _counter = 0;
            var _categories = new List<string>();
            foreach (var prop in Datas.ModelData.Properties)
            {
                if (prop.Metadata.Visible)
                {
                    if (_categories.Exists(p => p == prop.Metadata.Category))
                    {
                        if (_counter == position)
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (_counter == position)
                        {
                            break;
                        }
                        _categories.Add(prop.Metadata.Category);
                        _counter ++;
                        if (_counter == position)
                        {
                            break;
                        }
                    } _counter++;
                } _index++;
            }
            return _index;
        }

        protected bool IsHeader(int position)
        {
            int _indexCount = 0;
            var _sections = Datas.ModelData.Properties.ToList().Where(i => i.Metadata.Visible).Select(p => p.Metadata.Category).Distinct().ToList();

            foreach (var section in _sections)
            {
                var _props = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section);
                var _propCount = _props.Count();

                // A section covers positions _indexCount through _indexCount + count, and
                // positions past that skip its header and rows. With A holding 2 rows, position 3
                // moves on to B, whose start is 3, so it is a header.
                if (position > _indexCount + _propCount)
                {
                    _indexCount += _propCount + 1;
                }
                else
                {
                    if (position == _indexCount)
                    {
                        return true;
                    }

                    return false;
                }

            }

            // Positions beyond the last section are not headers.
            return false;
        }

    }
}
