/*
 * Shows a weight record's properties as a sectioned list, grouping visible properties by category
 * with one header row before each category's properties. Every position is recomputed from
 * ModelData.Properties on each call, so visibility or category changes take effect at the next
 * query. ItemCount, IsHeader, GetItemIdentifier and GetAdaptorIndexFromData all derive from this
 * one layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Portrait;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Add
{
	internal class BaseWeightAddAdapter<TData> : PropertyListAddAdapter where TData : class, IWeight, new()
	{
		private WeightData<TData> mDatas;

		public WeightData<TData> Datas
		{
			get { return mDatas; }
			// A null value is replaced with an empty WeightData, so Datas itself is never null;
			// the list is refreshed only when the reference changes.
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

		public BaseWeightAddAdapter(WeightData<TData> data) : base()
		{
			Datas = data;
		}

		/// <summary>
		/// Maps the list position to an index over all properties, invisible ones included.
		/// </summary>
		protected override IObjProperty GetItem(int position)
		{
			var itemIdInt = GetItemIdentifier(position);

			return Datas.ModelData.Properties.ElementAt(itemIdInt);
		}

		/// <summary>
		/// View type 0 is reserved for category headers, which must be caught here before GetItem
		/// maps the position.
		/// </summary>
		public override int GetItemViewType(int position)
		{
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
				var sections = Datas.ModelData.Properties
				                    .Where(i => i.Metadata.Visible)
				                    .Select(p => p.Metadata.Category).Distinct().ToList();

				return Datas.ModelData.Properties.Count(p => p.Metadata.Visible) + sections.Count();
			}
		}

		public override void NotifyPropertyChanged(List<string> propChangedList)
		{
			foreach (string propId in propChangedList)
			{
				// Ids with no matching property are skipped, and only the first match per id is
				// refreshed.
				var prop = Datas.ModelData.Properties.Find(p => p.Metadata.Id == propId);

				if (prop != null)
				{
					var adaptIndex = GetAdaptorIndexFromData(prop);

					NotifyItemChanged(adaptIndex);
				}
			}
		}

		/// <summary>
		/// Each earlier section adds its size plus its header; inside the property's category
		/// counting starts at the header, so the first property lands one past it. Returns -1 if
		/// the property is invisible or absent.
		/// </summary>
		protected int GetAdaptorIndexFromData(IObjProperty property)
		{
			var increment = 0;
			var sections = Datas.ModelData.Properties
			                    .Where(i => i.Metadata.Visible)
			                    .Select(p => p.Metadata.Category).Distinct().ToList();

			foreach (var section in sections)
			{
				if (section == property.Metadata.Category)
				{
					var props = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section);

					foreach (var p in props)
					{
						increment++;
						if (p.Metadata.Id == property.Metadata.Id)
						{
							return increment;
						}
					}
				}
				else
				{
					var size = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section).Count();

					increment += size + 1;
				}
			}

			return -1;
		}

		/// <summary>
		/// With A and B in category X, then C in category Y, position 1 stops at A and returns 0,
		/// and position 3 stops at C and returns 2. A header position returns the index of the
		/// property after it.
		/// </summary>
		protected int GetItemIdentifier(int position)
		{
			var itemId = 0;
			var adapterId = 0;
			var sectionList = new List<string>();

			foreach (var prop in Datas.ModelData.Properties)
			{
				if (prop.Metadata.Visible == false)
				{
					itemId++;

					continue;
				}

				if (sectionList.Exists(p => p == prop.Metadata.Category))
				{
					if (adapterId == position)
					{
						break;
					}
				}
				else
				{
					if (adapterId == position)
					{
						break;
					}

					sectionList.Add(prop.Metadata.Category);
					adapterId++;

					if (adapterId == position)
					{
						break;
					}
				}

				adapterId++;

				itemId++;
			}

			return itemId;
		}

		protected bool IsHeader(int position)
		{
			var increment = 0;
			var sections = Datas.ModelData.Properties
			                    .Where(i => i.Metadata.Visible)
			                    .Select(p => p.Metadata.Category).Distinct().ToList();

			foreach (var section in sections)
			{
				var size = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section).Count();

				// A section spans its header at increment through increment + size. With sizes 2
				// and 1, position 3 skips the first section and equals the second header.
				if (position > increment + size)
				{
					increment += size + 1;
				}
				else
				{
					return position == increment;
				}
			}

			return false;
		}
	}
}
