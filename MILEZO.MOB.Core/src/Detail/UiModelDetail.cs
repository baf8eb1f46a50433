/*
 * Pairs one model object with a list of property descriptors for it; Obj starts null, and
 * data-contract serialization leaves out the descriptors.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using System.Collections.Generic;

namespace MILEZO.MOB.Core.Detail
{
    public class UiModelDetail<TObj> where TObj : class, IModel, new()
    {
        public TObj Obj { get; set; }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<BaseObjProperty<TObj>> Properties { get; set; }

        public UiModelDetail()
        {
            Properties = new List<BaseObjProperty<TObj>>();
        }
    }
}
