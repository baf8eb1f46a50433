/*
 * Links the female and male count rows of the add adapter. After a numeric edit of one count
 * succeeds, the other count's row is marked dirty, set to show its error message and redrawn, so
 * its state refreshes at once.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders.Properties;
using System.Linq;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.SplitGenders.Add
{
    internal class TurkeyBroilerSplitGenderAddAdapter : BaseSplitGenderAddAdapter<TurkeyBroilerSplitGender>
    {
        public TurkeyBroilerSplitGenderAddAdapter(Data.Model.ModelData<TurkeyBroilerSplitGender> datas) : base(datas)
        {
        }

        public override bool UpdateNumericV2Property(int position, decimal value)
        {
            // A false result from the base update means the value was not applied, so the paired
            // row is left untouched.
            var b = base.UpdateNumericV2Property(position, value);

            if (!b)
            {
                return b;
            }

            // Position is a visible-row index, so GetItem resolves it through the same visibility
            // filter.
            var vProp = GetItem(position);

            if (vProp.Metadata.Id == NumberOfFemaleProperty.METADATA_ID)
            {
                // The search covers the full property list. GetAdaptorIndexFromData then turns the
                // match into a row position.
                var vProp2 = Datas.Properties
                    .Find(p => p.Metadata.Id == NumberOfMaleProperty.METADATA_ID);

                SetPropertyDirty(vProp2, true);
                SetPropertyShowErrorMessage(vProp2, true);

                NotifyItemChanged(GetAdaptorIndexFromData(vProp2));
            }
            else if (vProp.Metadata.Id == NumberOfMaleProperty.METADATA_ID)
            {
                var vProp2 = Datas.Properties
                    .Find(p => p.Metadata.Id == NumberOfFemaleProperty.METADATA_ID);

                SetPropertyDirty(vProp2, true);
                SetPropertyShowErrorMessage(vProp2, true);

                NotifyItemChanged(GetAdaptorIndexFromData(vProp2));
            }

            return b;
        }

        /// <summary>
        /// Returns the visible-row position of the property, or -1 when it is hidden or absent.
        /// </summary>
        private int GetAdaptorIndexFromData(IObjProperty property)
        {
            var vList = Datas.Properties
                .Where(p => p.Metadata.Visible)
                .ToList();

            return vList.FindIndex(p => p.Metadata.Id == property.Metadata.Id);
        }
    }
}
