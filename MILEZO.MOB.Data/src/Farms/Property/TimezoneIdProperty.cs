/*
 * Binds a farm's TimezoneId to the shared time-zone property, which is built on the time-zone
 * model manager.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Timezones;
using MILEZO.Shared.Plugins.Main.Farm;

namespace MILEZO.MOB.Data.Farms.Property
{
    public class TimezoneIdProperty : BaseTimezoneProperty<Farm>
    {
        public static readonly string METADATA_ID = "timezoneid";

        protected override string InternalValue
        {
            get { return Obj.TimezoneId; }
            set { Obj.TimezoneId = value; }
        }

        public TimezoneIdProperty(ITypeObjectPropModelManager<Timezone> manager) : base(manager)
        {
            var farmObjectInfo = new FarmObjectInfo();

            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            // Visible is set to true after the base constructor has run, overriding whatever it
            // left. Required comes from FarmObjectInfo.
            Metadata.Visible = true;
            Metadata.Required = farmObjectInfo.TimezoneId.Required;
        }
    }
}
