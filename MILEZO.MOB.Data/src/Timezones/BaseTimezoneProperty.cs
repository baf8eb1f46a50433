/*
 * Base for properties whose value is a Timezone held on an owner object of type TObj. It builds on
 * the object-typed property base and uses a manager that serves Timezone models.
 */
using System;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Timezones
{
    public abstract class BaseTimezoneProperty<TObj> : BaseTypeObjectObjProperty<TObj, Timezone> where TObj : class
    {
        public override string ResourceId { get => "timezones"; }

        protected BaseTimezoneProperty(ITypeObjectPropModelManager<Timezone> manager) : base(manager) {
            // Metadata is created here with the shared timezone label and the Object value type.
            // Subclasses then fill in the id and name.
            Metadata = new ObjMetadata {
                DisplayName = PropertyStrings.TimezonePropertyName,
                ValueType = DataType.Object
            };
        }

        protected override string GetString(Timezone obj) {
            // A set timezone shows its LongDisplay text, and a missing one shows a dash.
            if (obj != null) return obj.LongDisplay;
            return "-";
        }
    }
}
