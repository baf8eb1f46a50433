/*
 * Feeds the property-list screen for adding a feed delivery and keeps its linked fields consistent
 * while the user edits them. Each update override lets the base class apply the value first, then
 * reacts by property Id. Choosing a silo copies that silo's component id and resets the
 * set-fill-level switch. The switch makes the new fill level and percentage either editable and
 * required or read-only. While the switch is off, a changed amount recomputes the new fill level
 * as current level plus amount. The new fill level and percentage are kept dirty together, and
 * affected rows are redrawn through their index in the visible-property list.
 */
using System;
using Android.Support.V7.Widget;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedDeliveries;
using System.Linq;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedDeliveries.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries.Property;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Activity.FeedDelivery
{
    class FeedDeliveryNewAdapter : PropertyListAddAdapter
    {
        private FeedDeliveryData mDatas;
        public FeedDeliveryData Datas
        {
            get { return mDatas; }
            set
            {
                // A null assignment becomes an empty FeedDeliveryData, and the list is redrawn
                // only when the reference changes.
                if (value == null)
                {
                    value = new FeedDeliveryData();
                }
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }
        public FeedDeliveryNewAdapter(FeedDeliveryData data)
        {
            // Goes through the Datas setter, so a null argument is replaced by an empty
            // FeedDeliveryData and a redraw is raised.
            Datas = data;
        }

        protected override IObjProperty GetItem(int position)
        {
            // Positions count visible properties only, matching ItemCount and
            // GetAdaptorIndexFromData.
            return Datas.FeedDeliveryProperties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                if (Datas == null)
                {
                    return 0;
                }
                return Datas.FeedDeliveryProperties.Where(p => p.Metadata.Visible).Count();
            }
        }

        public override bool UpdateObjectProperty(int position, string value)
        {
            // The base call comes first and its result is not used, so true is returned in every
            // case. The silo handler then reads the property's current Value.
            base.UpdateObjectProperty(position, value);
            var prop = GetItem(position) as ITypeObjectObjProperty;
            if (prop.Metadata.Id == SiloIdProperty.METADATA_ID)
            {
                OnSiloIdPropertyUpdated(prop as SiloIdProperty);
            }

            return true;
        }

        public override bool UpdateBooleanProperty(int position, bool value)
        {
            // Also reached from OnSiloIdPropertyUpdated, which passes false for the switch row
            // after a silo change.
            base.UpdateBooleanProperty(position, value);

            var prop = GetItem(position) as ITypeBooleanObjProperty;
            // Only the set-fill-level switch has follow-up work; other boolean rows just take the
            // base update.
            if (prop.Metadata.Id == SetFillLevelProperty.METADATA_ID)
            {
                OnSetFillLevelPropertyUpdated(prop as SetFillLevelProperty);
            }
            return true;
        }

        public override bool UpdateNumericV2Property(int position, decimal value)
        {
            base.UpdateNumericV2Property(position, value);
            
            var prop = GetItem(position) as ITypeNumericObjProperty;
          
            // An amount change may recompute the new fill level. The two fill-level fields instead
            // flag each other, so editing one re-validates and redraws the other.
            if (prop.Metadata.Id == AmountProperty.METADATA_ID)
            {
                OnAmountPropertyUpdated(prop as AmountProperty);
            }
            else if (prop.Metadata.Id == NewFillLevelProperty.METADATA_ID)
            {
                // SetPropertyDirty here goes through the override, which also marks the new fill
                // level itself dirty again.
                var newFillPerc = Datas.FeedDeliveryProperties.Find(p => p.Metadata.Id == NewFillPercentageProperty.METADATA_ID);
                SetPropertyDirty(newFillPerc, true);
                SetPropertyShowErrorMessage(newFillPerc, true);
                NotifyItemChanged(GetAdaptorIndexFromData(newFillPerc));
            }
            else if (prop.Metadata.Id == NewFillPercentageProperty.METADATA_ID)
            {
                var newFill = Datas.FeedDeliveryProperties.Find(p => p.Metadata.Id == NewFillLevelProperty.METADATA_ID);
                SetPropertyDirty(newFill, true);
                SetPropertyShowErrorMessage(newFill, true);
                NotifyItemChanged(GetAdaptorIndexFromData(newFill));
            }
            return true;
        }

        private void OnSiloIdPropertyUpdated(SiloIdProperty siloIdProp)
        {
            var setFillLevelProp = Datas.FeedDeliveryProperties.Find(p => p.Metadata.Id == SetFillLevelProperty.METADATA_ID) as SetFillLevelProperty;
            var newFillLevelProp = Datas.FeedDeliveryProperties.Find(p => p.Metadata.Id == NewFillLevelProperty.METADATA_ID) as NewFillLevelProperty;
            var newFillPercentageProp = Datas.FeedDeliveryProperties.Find(p => p.Metadata.Id == NewFillPercentageProperty.METADATA_ID) as NewFillPercentageProperty;
            var amountProp = Datas.FeedDeliveryProperties.Find(p => p.Metadata.Id == AmountProperty.METADATA_ID) as AmountProperty;
            var currentFillLevel = Datas.FeedDeliveryProperties.Find(p => p.Metadata.Id == CurrentFillLevelProperty.METADATA_ID) as CurrentFillLevelProperty;
            var componentIdProp = Datas.FeedDeliveryProperties.Find(p => p.Metadata.Id == ComponentIdProperty.METADATA_ID) as ComponentIdProperty;

            // If any of the six properties is missing from the list, the handler ends before
            // anything changes, including FillLevel.SiloId.
            if (setFillLevelProp == null || newFillLevelProp == null || newFillPercentageProp == null || amountProp == null || currentFillLevel == null || componentIdProp == null)
            {
                return;
            }

            if (mDatas.Silos.ContainsKey(siloIdProp.Value))
            {
                // The component follows the selected silo's entry in Silos; a silo not in Silos
                // leaves it and the switch untouched.
                componentIdProp.Value = mDatas.Silos[siloIdProp.Value].ComponentId;
                SetPropertyDirty(componentIdProp, true);
                NotifyItemChanged(GetAdaptorIndexFromData(componentIdProp));

                // Going through UpdateBooleanProperty with false runs the same path as a user
                // turning the switch off. OnSetFillLevelPropertyUpdated then sets the fill fields
                // to read-only and not required, and may recompute them.
                UpdateBooleanProperty(GetAdaptorIndexFromData(setFillLevelProp), false);
            }

            // The fill level is recorded on the chosen silo.
            Datas.FillLevel.SiloId = siloIdProp.Value;
            // The switch row is redrawn for the new silo.
            NotifyItemChanged(GetAdaptorIndexFromData(setFillLevelProp));

            //Update currentFillLevelProp
            NotifyItemChanged(GetAdaptorIndexFromData(currentFillLevel));

            //Update NewFillLevelProp
            UpdateNewFillLevel(newFillLevelProp, newFillPercentageProp, amountProp, currentFillLevel);
        }

        /// <summary>
        /// Sets the new fill level to current level plus amount and flags both fill fields dirty
        /// and showing errors, so both rows re-validate when redrawn.
        /// </summary>
        private void UpdateNewFillLevel(NewFillLevelProperty newFillLevelProp, NewFillPercentageProperty newFillPercentageProp, AmountProperty amountProp, CurrentFillLevelProperty currentFillLevelProp)
        {
            // Recomputes only once the amount row is dirty in ViewStates, so an amount the user
            // has not touched leaves the new fill level alone.
            if (currentFillLevelProp != null && amountProp != null &&
                ViewStates.ContainsKey(amountProp.Metadata.Id) && ViewStates[amountProp.Metadata.Id].IsDirty)
            {
                // Example: a current level of 4.5 and an amount of 2 give 6.5.
                newFillLevelProp.NumericValue = currentFillLevelProp.SafeNumericValue + amountProp.SafeNumericValue;
                SetPropertyDirty(newFillLevelProp, true);
                SetPropertyDirty(newFillPercentageProp, true);
                SetPropertyShowErrorMessage(newFillLevelProp, true);
                SetPropertyShowErrorMessage(newFillPercentageProp, true);
                NotifyItemChanged(GetAdaptorIndexFromData(newFillLevelProp));
                NotifyItemChanged(GetAdaptorIndexFromData(newFillPercentageProp));
            }
        }


        /// <summary>
        /// Switch on makes both fill fields editable and required; switch off makes them read-only
        /// and not required.
        /// </summary>
        private void OnSetFillLevelPropertyUpdated(SetFillLevelProperty setFillLevelProp)
        {
            var newFillLevelProp = Datas.FeedDeliveryProperties.Find(p => p.Metadata.Id == NewFillLevelProperty.METADATA_ID) as NewFillLevelProperty;
            var newFillPercentageProp = Datas.FeedDeliveryProperties.Find(p => p.Metadata.Id == NewFillPercentageProperty.METADATA_ID) as NewFillPercentageProperty;
            var amountProp = Datas.FeedDeliveryProperties.Find(p => p.Metadata.Id == AmountProperty.METADATA_ID) as AmountProperty;
            var currentFillLevel = Datas.FeedDeliveryProperties.Find(p => p.Metadata.Id == CurrentFillLevelProperty.METADATA_ID) as CurrentFillLevelProperty;

            if (setFillLevelProp == null || newFillLevelProp == null || newFillPercentageProp == null || amountProp == null || currentFillLevel == null)
            {
                return;
            }

            //Update newFillLevelProp read-only and required
            newFillLevelProp.Metadata.ReadOnly = !setFillLevelProp.BoolValue.Value;
            newFillLevelProp.Metadata.Required = setFillLevelProp.BoolValue.Value;
            SetPropertyDirty(newFillLevelProp, true);
            SetPropertyShowErrorMessage(newFillLevelProp, true);

            //Update newFillPercentageProp read-only and required
            newFillPercentageProp.Metadata.ReadOnly = !setFillLevelProp.BoolValue.Value;
            newFillPercentageProp.Metadata.Required = setFillLevelProp.BoolValue.Value;
            SetPropertyDirty(newFillPercentageProp, true);
            SetPropertyShowErrorMessage(newFillPercentageProp, true);

            // The metadata is changed before the rows are redrawn, so the redraw picks up the new
            // read-only and required state.
            NotifyItemChanged(GetAdaptorIndexFromData(newFillLevelProp));
            NotifyItemChanged(GetAdaptorIndexFromData(newFillPercentageProp));

            //Update NewFillLevelProp
            if (!setFillLevelProp.BoolValue.Value)
            {
                // With the switch off, the fields follow current level plus amount again; with it
                // on, the value the user entered is kept.
                UpdateNewFillLevel(newFillLevelProp, newFillPercentageProp, amountProp, currentFillLevel);
            }
        }

        private void OnAmountPropertyUpdated(AmountProperty amountProp)
        {
            var setFillLevelProp = Datas.FeedDeliveryProperties.Find(p => p.Metadata.Id == SetFillLevelProperty.METADATA_ID) as SetFillLevelProperty;
            var currentFillLevel = Datas.FeedDeliveryProperties.Find(p => p.Metadata.Id == CurrentFillLevelProperty.METADATA_ID) as CurrentFillLevelProperty;
            var newFillLevelProp = Datas.FeedDeliveryProperties.Find(p => p.Metadata.Id == NewFillLevelProperty.METADATA_ID) as NewFillLevelProperty;
            var newFillPercentageProp = Datas.FeedDeliveryProperties.Find(p => p.Metadata.Id == NewFillPercentageProperty.METADATA_ID) as NewFillPercentageProperty;

            if (setFillLevelProp == null || newFillLevelProp == null || newFillPercentageProp == null || amountProp == null || currentFillLevel == null)
            {
                return;
            }

            // While the switch is on, the new fill level stays as entered and a changed amount
            // does not overwrite it.
            if (!setFillLevelProp.BoolValue.Value)
            {
                UpdateNewFillLevel(newFillLevelProp, newFillPercentageProp, amountProp, currentFillLevel);
            }
        }

        /// <summary>
        /// Keeps the new fill level and new fill percentage dirty together, whichever of the two is
        /// flagged.
        /// </summary>
        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            base.SetPropertyDirty(property, isDirty);

            if (property.Metadata.Id == NewFillLevelProperty.METADATA_ID)
            {
                var newFillPerc = Datas.FeedDeliveryProperties.Find(p => p.Metadata.Id == NewFillPercentageProperty.METADATA_ID);
                if (newFillPerc != null)
                {
                    // The partner is marked through base so that this override is not re-entered;
                    // otherwise the call would bounce between the two properties without end.
                    base.SetPropertyDirty(newFillPerc, isDirty);
                }
            }
            else if (property.Metadata.Id == NewFillPercentageProperty.METADATA_ID)
            {
                var newFill = Datas.FeedDeliveryProperties.Find(p => p.Metadata.Id == NewFillLevelProperty.METADATA_ID);
                if (newFill != null)
                {
                    base.SetPropertyDirty(newFill, isDirty);
                }
            }
        }

        private int GetAdaptorIndexFromData(IObjProperty property)
        {
            var visibleList = Datas.FeedDeliveryProperties.Where(p => p.Metadata.Visible).ToList();
            // FindIndex yields -1 for a property that is not visible.
            return visibleList.FindIndex(p => p.Metadata.Id == property.Metadata.Id);
        }


        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (var propId in propChangedList)
            {
                // Ids with no matching property are skipped.
                var prop = Datas.FeedDeliveryProperties.Find(p => p.Metadata.Id == propId);
                if (prop != null)
                {
                    int index = GetAdaptorIndexFromData(prop);
                    NotifyItemChanged(index);
                }
            }
        }
    }
}
