/*
 * Holds a support email request: the sender's first and last name, organization, phone and email
 * address, an optional support type and a free-text description.
 */
using MILEZO.Shared.Plugins.Main.Email.V1;
using MILEZO.Shared.Plugins.Main.Email;

namespace MILEZO.MOB.Api.Email
{
    public class EmailRequestData : IEmailRequestData
    {
        #region Constructor
        public EmailRequestData()
        {
        }
        #endregion

        #region Property
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Organization { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public SupportType? SupportType { get; set; }
        public string Description { get; set; }
        #endregion
    }
}
