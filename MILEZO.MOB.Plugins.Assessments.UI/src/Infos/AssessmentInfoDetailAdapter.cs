/*
 * Presents the visible properties of an assessment model to the shared property editing list.
 * Adapter positions are indices into the visible-only sequence, because item lookup, count and
 * change notifications all apply the same Metadata.Visible filter. Properties marked dirty are
 * also recorded on the model by id.
 */
using MILEZO.MOB.UI.Property;
using System.Linq;
using Android.Views;
using System.Collections.Generic;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Assessments;

namespace MILEZO.MOB.Plugins.Assessments.UI.Infos
{
    class AssessmentInfoDetailAdapter : PropertyListEditAdapter
    {
        ModelData<Assessment> mDatas;
        public ModelData<Assessment> Datas
        {
            get { return mDatas; }
            set
            {
                // A null assignment becomes an empty model, so lookups never dereference null; a
                // refresh is raised only when the reference changes.
                if (value == null)
                    value = new ModelData<Assessment>();
                
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public AssessmentInfoDetailAdapter(ModelData<Assessment> datas)
        {
            Datas = datas;
        }

        protected override IObjProperty GetItem(int position)
        {
            // Hidden properties are skipped before indexing: with A visible, B hidden and C
            // visible, position 1 yields C.
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get { return Datas.Properties.Count(p => p.Metadata.Visible); }
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            Datas.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            if (Datas == null)
                return;

            foreach (string propId in propChangedList)
            {
                var list = Datas.Properties.Where(p => p.Metadata.Visible).ToList();
                // Ids of hidden or unknown properties give -1 and are ignored; in the example
                // above, a change to C refreshes row 1.
                int i = list.FindIndex(p => p.Metadata.Id == propId);
                if(i >= 0)
                    NotifyItemChanged(i);
            }
        }
    }
}
