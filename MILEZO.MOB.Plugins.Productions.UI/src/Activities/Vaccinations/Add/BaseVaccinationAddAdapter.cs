using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using MOB.Common.Error;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Add
{
	/// <summary>
	/// زیر کلاس های این کلاس برای نمایش لیست عنوان و مقدار دام/طیور در فرگمنت افزودن فعالیت های دانشده برای پرورشگاه ایجاد می شوند
	/// </summary>
	/// <typeparam name="TData">نوع داده</typeparam>
	internal abstract class BaseVaccinationAddAdapter<TData> : PropertyListAddAdapter
		where TData : class, IVaccination, new()
	{
		private ModelData<TData> mDatas;
		/// <summary>
		/// داده های آداپتر فعالیت های انجام شده برای طیور
		/// </summary>
		public ModelData<TData> Datas
		{
			get { return mDatas; }
			set
			{
				// Null is replaced with an empty model, so the getter never returns null after the
				// constructor has run.
				if (value == null)
				{
					value = new ModelData<TData>();
				}

				// The comparison is by reference. Assigning the same instance again does not
				// refresh the list, even if its contents have changed.
				if (mDatas != value)
				{
					mDatas = value;
					NotifyDataSetChanged();
				}
			}
		}

		protected override IObjProperty GetItem(int position)
		{
			// Positions count visible properties only. This filter must match the one in
			// ItemCount, or a position can point past the end or at the wrong row.
			return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
		}

		public override int ItemCount
		{
			get
			{
				if (Datas == null)
				{
					return 0;
				}
				return this.Datas.Properties.Count(p => p.Metadata.Visible);
			}
		}

		public BaseVaccinationAddAdapter(ModelData<TData> datas)
		{
			this.Datas = datas;
		}

		public override void NotifyPropertyChanged(List<string> propChangedList)
		{
			foreach (var propId in propChangedList)
			{
				// The index is taken within the visible list, the same space as adapter positions.
				// Hidden or unknown ids give -1 and are skipped.
				int i = this.Datas.Properties.Where(p => p.Metadata.Visible).ToList().FindIndex(p => p.Metadata.Id == propId);
				if (i >= 0)
				{
					NotifyItemChanged(i);
				}
			}
		}
	}
}
