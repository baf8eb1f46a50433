/*
 * Links a silo disinfection to a disinfectant record. The base disinfectant property builds the
 * metadata, and this class only replaces its id, name and required flag and maps the value onto
 * DisinfectantId.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Masterdata.Disinfectants;
using MILEZO.Shared.Plugins.Main.Silo;

namespace MILEZO.MOB.Data.Silos.Activities.Disinfections.Property
{
    public class DisinfectantIdProperty : BaseDisinfectantProperty<SiloDisinfection>
    {
        public static readonly string METADATA_ID = "disinfectant";

        #region Constructors
        public DisinfectantIdProperty(ITypeObjectPropModelManager<Disinfectant> manager) : base(manager)
        {
            var objInfo = new SiloDisinfectionObjectInfo();
            // The metadata is edited rather than replaced, so the base constructor, which runs
            // first, must already have created it.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = objInfo.DisinfectantId.Required;
        }
        #endregion Constructors

        protected override string InternalValue
        {
            get => Obj.DisinfectantId;
            set => Obj.DisinfectantId = value;
        }
    }
}
