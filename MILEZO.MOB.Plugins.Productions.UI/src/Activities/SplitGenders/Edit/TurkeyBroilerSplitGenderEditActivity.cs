/*
 * Hosts the turkey broiler split-gender edit screen and supplies its adapter, which links the
 * count fields. After the base adapter accepts a numeric value, a changed total-alive count or
 * female count marks the male count as dirty and showing its error, and a changed male count does
 * the same to the female count. The affected row is then redrawn.
 */
using MILEZO.MOB.UI;
using MILEZO.MOB.Plugins.Productions.Core.Activities.SplitGenders;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders;
using MILEZO.MOB.Plugins.Productions.UI.Activities.SplitGenders.Edit;
using System;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data.Property;


using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders.Properties;
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.SplitGenders.Edit
{
    [Activity(Theme = "@style/ApplicationTheme",
                    Label = "@string/app_name",
                    ScreenOrientation = ScreenOrientation.Portrait)]
    public class TurkeyBroilerSplitGenderEditActivity : BaseEditActivity
    {
        /// <summary>
        /// The id passed in by the base activity is handed on to the new fragment instance.
        /// </summary>
        protected override BaseFragment GetEditFragment(string id)
        {
            return TurkeyBroilerSplitGenderEditFragment.NewInstance(id);
        }
    }

    internal class TurkeyBroilerSplitGenderEditAdapter : BaseSplitGenderEditAdapter<TurkeyBroilerSplitGender>
    {
        public TurkeyBroilerSplitGenderEditAdapter(ModelData<TurkeyBroilerSplitGender> datas) : base(datas)
        {
        }

        public override bool UpdateNumericProperty(int position, decimal value)
        {
            // Only a value the base adapter accepted triggers the linked update; a rejected value
            // returns false at once.
            var isValidToUpdate = base.UpdateNumericProperty(position, value);
            if (!isValidToUpdate)
                return isValidToUpdate;

            var pp = GetItem(position);
            // Total-alive is edited through the plain numeric path, so only this override watches
            // it.
            if (pp.Metadata.Id == TotalAnimalAliveProperty.METADATA_ID)
            {
                var p = Datas.Properties.Find(new Predicate<IObjProperty>(p1 =>
                 p1.Metadata.Id == NumberOfMaleProperty.METADATA_ID)) as NumberOfMaleProperty;

                SetPropertyDirty(p, true);
                SetPropertyShowErrorMessage(p, true);

                NotifyItemChanged(GetAdaptorIndexFromData(p));
            }

            return isValidToUpdate;
        }

        /// <summary>
        /// The male and female counts go through the V2 numeric path. Each edit flags the other
        /// count as dirty and showing errors, then redraws its row.
        /// </summary>
        public override bool UpdateNumericV2Property(int position, decimal value)
        {
            var isValidToUpdate = base.UpdateNumericV2Property(position, value);
            if (!isValidToUpdate)
                return isValidToUpdate;

            var pp = GetItem(position);
            if (pp.Metadata.Id == NumberOfFemaleProperty.METADATA_ID)
            {
                var p = Datas.Properties.Find(new Predicate<IObjProperty>(p1 =>
                 p1.Metadata.Id == NumberOfMaleProperty.METADATA_ID));

                SetPropertyDirty(p, true);
                SetPropertyShowErrorMessage(p, true);

                NotifyItemChanged(GetAdaptorIndexFromData(p));
            }
            else if (pp.Metadata.Id == NumberOfMaleProperty.METADATA_ID)
            {
                var p = Datas.Properties.Find(new Predicate<IObjProperty>(p1 =>
                 p1.Metadata.Id == NumberOfFemaleProperty.METADATA_ID));

                SetPropertyDirty(p, true);
                SetPropertyShowErrorMessage(p, true);

                NotifyItemChanged(GetAdaptorIndexFromData(p));
            }

            return isValidToUpdate;
        }

        private int GetAdaptorIndexFromData(IObjProperty property)
        {
            // Positions count only visible properties. For example, with [A visible, B hidden, C
            // visible], C yields 1, not 2. FindIndex returns -1 when the property isn't among
            // them.
            var data = Datas.Properties
                           .Where(p => p.Metadata.Visible)
                           .ToList();

            return data.FindIndex(p => p.Metadata.Id == property.Metadata.Id);
        }
    }
}
