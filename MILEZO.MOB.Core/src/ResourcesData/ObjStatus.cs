/*
 * Describes one object's pending change: a CrudStatus that starts at None, and a list of dirty ids
 * that starts empty and that CrudObjData merges across repeated updates.
 */
using System.Collections.Generic;

namespace MILEZO.MOB.Core.ResourcesData
{
    public class ObjStatus
    {
        public CrudStatus Status { get; set; }
        public List<string> DirtyIdList { get; set; }

        public ObjStatus()
        {
            Status = CrudStatus.None;
            DirtyIdList = new List<string>();
        }

        public enum CrudStatus
        {
            None,
            Create,
            Update,
            Delete
        }
    }
}
