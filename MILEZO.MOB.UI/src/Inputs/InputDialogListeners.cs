/*
 * Callback contracts for the input dialogs, one interface per input kind. Each has a
 * positive-click method with the entered value and a negative-click method with only the position.
 * The position is passed back in both cases, so the receiver can match the result to the entry
 * that opened the dialog. The value types match IPropertyEditableAdapter: long for date and
 * date-time, int for enum, decimal for numeric, a string id for object, and TimeSpan for time.
 */
using MILEZO.MOB.UI.Inputs;
using System;

namespace MILEZO.MOB.UI.Inputs
{
    public interface IDateInputDialogListener
    {
        /// <summary>
        /// Dates arrive as a long, the same type as date-time values.
        /// </summary>
        void DateInputDialogPositiveClick(int position, long value);

        void DateInputDialogNegativeClick(int position);
    }

    public interface IDateTimeInputDialogListener
    {
        void DateTimeInputDialogPositiveClick(int position, long value);

        void DateTimeInputDialogNegativeClick(int position);
    }

    public interface IEnumInputDialogListener
    {
        void EnumInputDialogPositiveClick(int position, int value);

        void EnumInputDialogNegativeClick(int position);
    }

    public interface INumericInputDialogListener
    {
        void NumericInputDialogPositiveClick(int position, decimal value);

        void NumericInputDialogNegativeClick(int position);
    }

    public interface INumericV2InputDialogListener
    {
        void NumericV2InputDialogPositiveClick(int position, decimal value);

        void NumericV2InputDialogNegativeClick(int position);
    }

    public interface IObjectInputDialogListener
    {
        void ObjectInputDialogPositiveClick(int position, string selectedId);

        void ObjectInputDialogNegativeClick(int position);
    }

    public interface ITimeInputDialogListener
    {
        void TimeInputDialogPositiveClick(int position, TimeSpan value);

        void TimeInputDialogNegativeClick(int position);
    }
}
