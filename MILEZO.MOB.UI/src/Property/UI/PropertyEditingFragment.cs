/*
 * Turns a row tap into the matching input dialog and sends each confirmed value back to the
 * adapter by row position. HandleRowClick chooses a dialog from the row's ViewType. Each Show
 * method builds its dialog with the current value, limits, title and OK and Cancel labels, sets
 * this fragment as the dialog's target, and shows it. The dialog then calls one of the listener
 * methods below: positive clicks pass the position and the new value to the matching Adapter
 * update, and negative clicks change nothing. Adapter must therefore be set before any dialog is
 * confirmed.
 */
using System;
using Android.Text;
using Android.Views;
using Android.Runtime;
using MOB.Common.Data.Helper;
using MILEZO.MOB.Core;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.UI.Inputs;
using MILEZO.MOB.UI.Plugins.Entries;
using MILEZO.MOB.UI.Plugins.Entries.Objects;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;

namespace MILEZO.MOB.UI.Property.UI
{
    public abstract class PropertyEditingFragment
        : ActionBarFragment,
          INumericInputDialogListener,
          INumericV2InputDialogListener,
          IEnumInputDialogListener,
          IObjectInputDialogListener,
          IDateInputDialogListener,
          IDateTimeInputDialogListener,
          ITimeInputDialogListener
    {
        #region Properties

        /// <summary>
        /// Every positive callback writes through this adapter, and the positions given to dialogs
        /// are positions in it.
        /// </summary>
        protected IPropertyEditableAdapter Adapter { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Hides the soft keyboard when the fragment pauses, so a keyboard opened by a text row
        /// does not stay shown.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();
            HideSoftKeyboard(View);
        }

        protected void HandleRowClick(int position, ViewType type, IObjProperty property)
        {
            // Each dialog branch hides the keyboard first. The property is cast with as to the
            // type that branch's dialog needs, so a mismatch passes null on.
            switch (type)
            {
                case ViewType.Numeric:
                    HideSoftKeyboard(View);
                    ShowNumericInput(position, property as ITypeNumericObjProperty);
                    break;
                case ViewType.NumericV2:
                    HideSoftKeyboard(View);
                    ShowNumericV2Input(position, property as ITypeNumericObjProperty);
                    break;
                case ViewType.Enum:
                    HideSoftKeyboard(View);
                    ShowEnumInput(position, property as ITypeEnumObjProperty);
                    break;
                case ViewType.Object:
                    HideSoftKeyboard(View);
                    ShowObjectInput(position, property as ITypeObjectObjProperty);
                    break;
                case ViewType.Date:
                    HideSoftKeyboard(View);
                    ShowDateInput(position, property as ITypeDateTimeObjProperty);
                    break;
                case ViewType.DateTime:
                    HideSoftKeyboard(View);
                    ShowDateTimeInput(position, property as ITypeDateTimeObjProperty);
                    break;
                case ViewType.Time:
                    HideSoftKeyboard(View);
                    ShowTimeInput(position, property as ITypeTimeObjProperty);
                    break;
                // Boolean and String rows open no dialog, because they are edited in place through
                // their switch or edit field; any ViewType not listed is also ignored.
                case ViewType.Boolean:
                case ViewType.String:
                    break;
            }
        }

        protected void ShowNumericInput(int position, ITypeNumericObjProperty property)
        {
            // Only units whose direction is Left get a true flag. The unit symbol is shown
            // beside the entered number.
            bool dialogPositiveNegative = property.Metadata.Unit.Direction == Shared.Core.Units.UnitDirection.Left;
            string marginText = property.Metadata.Unit.Symbol;
            // The dialog gets the converted value and bounds, the precision and the row position.
            // It carries the position so that the confirmed value can be matched to the same row.
            NumericInputDialog dialog = NumericInputDialog.NewInstace(property.ConvertedNumericValue, property.ConvertedMin, property.ConvertedMax, property.Metadata.Precision, dialogPositiveNegative, marginText, position, property.Metadata.DisplayName, Core.Resources.Strings.App_OK, Core.Resources.Strings.App_Cancel);
            // Setting this fragment as target is how the dialog reaches the listener interfaces it
            // implements.
            dialog.SetTargetFragment(this, 0);
            dialog.Show(FragmentManager, "Numeric");
        }

        protected void ShowNumericV2Input(int position, ITypeNumericObjProperty property)
        {
            bool dialogPositiveNegative = property.Metadata.Unit.Direction == Shared.Core.Units.UnitDirection.Left;
            string marginText = property.Metadata.Unit.Symbol;
            NumericV2InputDialog dialog = NumericV2InputDialog.NewInstance(property.ConvertedNumericValue, property.ConvertedMin, property.ConvertedMax, property.Metadata.Precision, dialogPositiveNegative, marginText, position, property.Metadata.DisplayName, Core.Resources.Strings.App_OK, Core.Resources.Strings.App_Cancel);
            dialog.SetTargetFragment(this, 0);
            // Unlike the first numeric dialog, this one also receives the property Id as its
            // content description.
            dialog.ContentDescriptionId = property.Metadata.Id;
            dialog.Show(FragmentManager, "NumericV2");
        }

        protected void ShowEnumInput(int position, ITypeEnumObjProperty property)
        {
            EnumInputDialog dialog = EnumInputDialog.NewInstance(property.EnumIntValue, property.Enums, position, property.Metadata.DisplayName, Core.Resources.Strings.App_OK, Core.Resources.Strings.App_Cancel);
            dialog.SetTargetFragment(this, 0);
            dialog.Show(FragmentManager, "Enum");
        }

        /// <summary>
        /// Object selection goes through a plugin entry found by the property's ResourceId. If the
        /// property is null or no entry matches, nothing opens.
        /// </summary>
        protected void ShowObjectInput(int position, ITypeObjectObjProperty property)
        {
            ITypeObjectObjProperty propObject = property;
            if (propObject != null)
            {
                // PluginHost is fetched from the app-wide container on each call instead of being
                // held by the fragment.
                PluginHost pluginHost = AppState.Instance.Container.GetInstance<PluginHost>();
                BaseObjectSelectionEntry entry = PluginEntryHelper.FindObjectSelectionEntry(pluginHost, propObject.ResourceId);
                if (entry != null)
                {
                    ObjectSelectionData argument = new ObjectSelectionData();
                    argument.Prop = propObject;

                    // The returned task goes to Forget instead of being awaited, so this method
                    // returns before the selection finishes.
                    entry.InvokeAsync(this, argument, position, 0, "Object").Forget();
                }
            }
        }

        /// <summary>
        /// An optional startCountDay is converted to a DateTime in the farm time zone and passed as
        /// ticks. The current value is passed as ticks of TzDateTimeValue, or as null when it is
        /// unset. For example, calling with no startCountDay gives a null start tick.
        /// </summary>
        protected void ShowDateInput(int position, ITypeDateTimeObjProperty property, long? startCountDay = null)
        {
            var farmTimezoneHelper = AppState.Instance.Container.GetInstance<FarmTimeZoneHelper>();
            long? startCountDayTick = startCountDay == null ? default(long?) : startCountDay.Value.ToDateTimeInTimeZone(farmTimezoneHelper.FarmTimeZoneInfo).Ticks;
            long? tzDateTimeValueTick = property.TzDateTimeValue == null ? default(long?) : property.TzDateTimeValue.Value.Ticks;

            DateInputDialog dialog = DateInputDialog.NewInstance(tzDateTimeValueTick, position, startCountDayTick, property.Metadata.DisplayName, Core.Resources.Strings.App_OK, Core.Resources.Strings.App_Cancel);
            dialog.SetTargetFragment(this, 0);
            dialog.ContentDescriptionId = property.Metadata.Id;
            dialog.Show(FragmentManager, "Date");
        }

        /// <summary>
        /// Builds its ticks exactly as ShowDateInput does, then opens the date-time dialog instead.
        /// </summary>
        protected void ShowDateTimeInput(int position, ITypeDateTimeObjProperty property, long? startCountDay = null)
        {
            var farmTimezoneHelper = AppState.Instance.Container.GetInstance<FarmTimeZoneHelper>();
            long? startCountDayTick = startCountDay == null ? default(long?) : startCountDay.Value.ToDateTimeInTimeZone(farmTimezoneHelper.FarmTimeZoneInfo).Ticks;
            long? tzDateTimeValueTick = property.TzDateTimeValue == null ? default(long?) : property.TzDateTimeValue.Value.Ticks;

            DateTimeInputDialog dialog = DateTimeInputDialog.NewInstance(tzDateTimeValueTick, position, startCountDayTick, property.Metadata.DisplayName, Core.Resources.Strings.App_OK, Core.Resources.Strings.App_Cancel);
            dialog.SetTargetFragment(this, 0);
            dialog.ContentDescriptionId = property.Metadata.Id;
            dialog.Show(FragmentManager, "Date");
        }

        protected void ShowTimeInput(int position, ITypeTimeObjProperty property)
        {
            // The time dialog receives TimeValue as it is, with no tick or time-zone conversion.
            TimeInputDialog dialog = TimeInputDialog.NewInstance(property.TimeValue, position, property.Metadata.DisplayName, Core.Resources.Strings.App_OK, Core.Resources.Strings.App_Cancel);
            dialog.SetTargetFragment(this, 0);
            dialog.Show(FragmentManager, "Time");
        }

        /// <summary>
        /// The position reported by the dialog picks the row, and the decimal is stored through the
        /// adapter.
        /// </summary>
        public void NumericInputDialogPositiveClick(int position, decimal value)
        {
            Adapter.UpdateNumericProperty(position, value);
        }

        /// <summary>
        /// Cancelling leaves the property unchanged, which is why every negative handler has an
        /// empty body.
        /// </summary>
        public void NumericInputDialogNegativeClick(int position)
        {
        }

        public void NumericV2InputDialogPositiveClick(int position, decimal value)
        {
            Adapter.UpdateNumericV2Property(position, value);
        }

        public void NumericV2InputDialogNegativeClick(int position)
        {
        }

        public void EnumInputDialogPositiveClick(int position, int value)
        {
            Adapter.UpdateEnumProperty(position, value);
        }

        public void EnumInputDialogNegativeClick(int position)
        {
        }

        public void ObjectInputDialogPositiveClick(int position, string selectedId)
        {
            Adapter.UpdateObjectProperty(position, selectedId);
        }

        public void ObjectInputDialogNegativeClick(int position)
        {
        }

        /// <summary>
        /// Both the Date and the DateTime dialogs report ticks, so they share
        /// UpdateDateTimeProperty.
        /// </summary>
        public void DateInputDialogPositiveClick(int position, long value)
        {
            Adapter.UpdateDateTimeProperty(position, value);
        }

        public void DateInputDialogNegativeClick(int position)
        {
        }

        public void DateTimeInputDialogPositiveClick(int position, long value)
        {
            Adapter.UpdateDateTimeProperty(position, value);
        }
        public void DateTimeInputDialogNegativeClick(int position)
        {
        }

        /// <summary>
        /// The TimeSpan chosen in the time dialog is passed straight to the adapter for that row.
        /// </summary>
        public void TimeInputDialogPositiveClick(int position, TimeSpan value)
        {
            Adapter.UpdateTimeProperty(position, value);
        }

        public void TimeInputDialogNegativeClick(int position)
        {
        }
        #endregion
    }
}
