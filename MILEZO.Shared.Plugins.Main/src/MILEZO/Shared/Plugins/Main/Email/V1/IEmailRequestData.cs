/*
 * Support email request carrying the sender's contact details and a description. An optional
 * SupportType is its only non-string member.
 */
using MILEZO.Shared.Plugins.Main.Email;

namespace MILEZO.Shared.Plugins.Main.Email.V1
{
    public interface IEmailRequestData
    {
        string FirstName { get; set; }
        string LastName { get; set; }
        string Organization { get; set; }
        string Phone { get; set; }
        string Email { get; set; }
        SupportType? SupportType { get; set; }
        string Description { get; set; }
    }
}
