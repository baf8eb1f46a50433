/*
 * Presents the visible properties of a temperature model as an editable list grouped by category.
 * Each distinct category among the visible properties gets one header row, followed by that
 * category's visible properties in list order. Adapter positions and ModelData.Properties indexes
 * are translated both ways by walking the property list, so every lookup depends on Properties
 * keeping its order and Visible flags between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Temperatures;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Temperatures.Portrait.Edit
{
	internal class TemperatureEditAdapter : PropertyListEditAdapter
	{
		TemperatureData mDatas;
		/// <summary>
		/// Hides the base Datas. A null value becomes an empty TemperatureData, and the list
		/// refreshes only when the reference changes.
		/// </summary>
		public new TemperatureData Datas
		{
			get { return mDatas; }
			set
			{
				if (value == null)
				{
					value = new TemperatureData();
				}
				if (mDatas != value)
				{
					mDatas = value;
					NotifyDataSetChanged();
				}
			}
		}
		public TemperatureEditAdapter(TemperatureData datas)
		{
			mDatas = datas;
		}
		protected override IObjProperty GetItem(int position)
		{
			// The adapter position counts header rows, while the returned index points into the
			// full property list, hidden properties included.
			int index = GetItemIdentifier(position);
			return Datas.ModelData.Properties.ElementAt(index);
		}
		public override int GetItemViewType(int position)
		{
			if (IsHeader(position))
			{
				return (int)ViewType.Header;
			}
			return GetItemViewType(position, GetItem(position));
		}
		public override int ItemCount
		{
			get
			{
				if (Datas != null)
				{
					List<string> sections =
						Datas.ModelData.Properties.Where(i => i.Metadata.Visible)
							.Select(p => p.Metadata.Category)
							.Distinct()
							.ToList();

					// Example: visible properties in categories A, A and B give 3 rows plus 2
					// headers, so 5 rows in all.
					return Datas.ModelData.Properties.Count(p => p.Metadata.Visible) + sections.Count();
				}
				return 0;
			}
		}
		public override void NotifyPropertyChanged(List<string> propChangedList)
		{
			foreach (string propId in propChangedList)
			{
				IObjProperty prop = Datas.ModelData.Properties.Find(p => p.Metadata.Id == propId);
				if (prop != null)
				{
					int p = GetAdaptorIndexFromData(prop);
					NotifyItemChanged(p);
				}
			}
		}

		protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
		{
			// The id is added to DirtyList whatever isDirty says, before the base class handles
			// the flag.
			Datas.ModelData.DirtyList.Add(property.Metadata.Id);
			base.SetPropertyDirty(property, isDirty);
		}

		int GetAdaptorIndexFromData(IObjProperty property)
		{
			// Each earlier section adds its header plus its visible items. The counter is raised
			// before the comparison, so a section's first item lands one past its header. Example:
			// with A holding 2 items and B holding 1, B's item is at 2+1+1 = 4. An invisible
			// property returns -1.
			int currIdentifer = 0;
			List<string> sections = Datas.ModelData.Properties.Where(i => i.Metadata.Visible)
										 .Select(p => p.Metadata.Category)
										 .Distinct()
										 .ToList();

			foreach (string section in sections)
			{
				if (section == property.Metadata.Category)
				{
					IEnumerable<IObjProperty> props = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section);

					foreach (IObjProperty prop in props)
					{
						currIdentifer++;
						if (prop.Metadata.Id == property.Metadata.Id)
						{
							return currIdentifer;
						}
					}
				}
				else
				{
					int count = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section).Count();
					currIdentifer = currIdentifer + 1 + count;
				}
			}

			return -1;
		}

		int GetItemIdentifier(int position)
		{
			int count = 0;
			int index = 0;

			var headers = new List<string>();

			// Invisible properties advance count, the raw index, but not index, the row position.
			// Example: with visible a and b in A and c in B, position 2 stops at b and returns 1,
			// and position 4 stops at c and returns 2. A header position stops at its section's
			// first property.
			foreach (IObjProperty prop in Datas.ModelData.Properties)
			{
				if(prop.Metadata.Visible)
				{
					if (headers.Exists(p => p == prop.Metadata.Category))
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
						headers.Add(prop.Metadata.Category);
						index++;
						if (index == position)
						{
							break;
						}
					}

					index++;
				}
				
				count++;
			}

			return count;
		}

		bool IsHeader(int position)
		{
			int count = 0;

			List<string> sections = Datas.ModelData.Properties.Where(i => i.Metadata.Visible)
										 .Select(p => p.Metadata.Category)
										 .Distinct()
										 .ToList();

			foreach (string section in sections)
			{
				int countPerSection =
					Datas.ModelData.Properties
						 .Where(i => i.Metadata.Visible && i.Metadata.Category == section)
						 .Count();

				// count holds the header position of the current section, and every position up to
				// count plus the section size belongs to that section.
				if (position > count + countPerSection)
				{
					count = count + countPerSection + 1;
				}
				else
				{
					if (position == count)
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
