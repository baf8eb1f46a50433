/*
 * Writes an edited value into the property at a list position, with one method per value kind,
 * each returning a bool. Date-times travel as long and times as TimeSpan, the same as the dialog
 * listeners.
 */
using System;

namespace MILEZO.MOB.UI.Property
{
    public interface IPropertyEditableAdapter
    {
        bool UpdateStringProperty(int position, string value);

        bool UpdateEnumProperty(int position, int value);

        bool UpdateNumericProperty(int position, decimal value);

        bool UpdateNumericV2Property(int position, decimal value);

        bool UpdateBooleanProperty(int position, bool value);

        bool UpdateObjectProperty(int position, string value);

        bool UpdateDateTimeProperty(int position, long value);

        bool UpdateTimeProperty(int position, TimeSpan value);
    }
}
