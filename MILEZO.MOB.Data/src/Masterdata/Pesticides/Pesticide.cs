/*
 * Local pesticide record holding a name and description on top of the farm base model.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Masterdata.Pesticides
{
    /// <summary>
    /// <para>Pesticide Model.</para>
    /// <para>Pesticides property.</para>
    /// </summary>
    public class Pesticide : BaseFarmModel
    {
        public string Name { get; set; }
        public string Description { get; set; }

        public Pesticide()
            : base()
        {
        }
    }
}
