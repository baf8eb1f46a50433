/*
 * Base for models owned by an organisation through OrgId.
 */
using SQLite;

namespace MILEZO.MOB.Data.Model
{
    public abstract class BaseOrgModel : BaseModel, IOrgModel
    {
        public string OrgId
        { get; set; }
    }
}
