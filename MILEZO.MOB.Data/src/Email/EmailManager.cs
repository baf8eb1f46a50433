/*
 * Sets up the model manager for support emails: the constructor sets the plugin and resource
 * identifiers, and GetPropertyList supplies the form's fields in display order.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Email
{
    public class EmailManager : BaseModelManager<EmailData>
    {
        public EmailManager(
            ISyncService dataSyncService,
            IDatabaseService dbService) : base(dataSyncService, dbService)
        {
            PluginType = "MainCore";
            UiPluginType = "MainCore";
            // Same resource path as EmailApiManager's ResourceId.
            ResourceType = "emails/support";
        }

        #region Overrides of ModelManager<EmailData>

        /// <summary>
        /// Builds a new list of new property instances on every call, so no two callers share
        /// property objects.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            return new List<IObjProperty>()
            {
                new Property.FirstNameProperty(),
                new Property.LastNameProperty(),
                new Property.OrganizationProperty(),
                new Property.PhoneProperty(),
                new Property.EmailProperty(),
                new Property.SupportTypeProperty(),
                new Property.DescriptionProperty()
            };
        }
        #endregion
    }
}
