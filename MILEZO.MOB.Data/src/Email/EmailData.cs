/*
 * Plain data holder for a support email form; the manager's properties read and write its fields,
 * and ToApiModel copies them into the request model.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Email
{
    public class EmailData : IModel
    {
        public string Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Organization { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public int? SupportType { get; set; }
        public string Description { get; set; }

        public EmailData()
        {

        }
    }
}
