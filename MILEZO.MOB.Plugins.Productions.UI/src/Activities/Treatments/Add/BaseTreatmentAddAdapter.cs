/*
 * Shows a treatment model's visible properties as list rows for the add screen. Each position is
 * mapped to a property by filtering the model's properties on Metadata.Visible in their stored
 * order, so GetItem, ItemCount and NotifyPropertyChanged must all use the same filter to stay in
 * step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.Treatments;
using MILEZO.MOB.UI;

using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Add {
    internal abstract class BaseTreatmentAddAdapter<TData> : PropertyListAddAdapter
        where TData : class, ITreatment, new() {
        private ModelData<TData> mDatas;

        public ModelData<TData> Datas {
            get { return mDatas; }
            set {
                // A null model becomes an empty ModelData, so later reads of Datas.Properties do
                // not have to check for null.
                if (value == null)
                    value = new ModelData<TData>();

                // Assigning the same instance again does not trigger a full list refresh.
                if (mDatas != value) {
                    mDatas = value;

                    NotifyDataSetChanged();
                }
            }
        }

        public BaseTreatmentAddAdapter(ModelData<TData> datas) {
            Datas = datas;
        }

        protected override MILEZO.MOB.Data.Property.IObjProperty GetItem(int position) {
            // Positions count only visible properties: with A hidden and B, C visible, position 1
            // returns C.
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount {
            get {
                if(Datas == null) {
                    return 0;
                }

                return Datas.Properties.Count(p => p.Metadata.Visible);
            }
        }

        public override void NotifyPropertyChanged(List<string> propChangedList) {
            foreach(var propId in propChangedList) {
                // The index comes from the same visible-only order that GetItem uses, so it
                // matches the adapter position.
                var idx = Datas.Properties.Where(p => p.Metadata.Visible)
                    .ToList()
                    .FindIndex(p => p.Metadata.Id == propId);

                // Ids that are unknown or belong to hidden properties give -1 and are skipped.
                if(idx >= 0)
                    NotifyItemChanged(idx);
            }
        }
    }
}
