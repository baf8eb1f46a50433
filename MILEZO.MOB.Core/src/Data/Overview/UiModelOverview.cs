/*
 * Pairs a list of model objects with a list of property descriptors for them; the constructor
 * starts both empty, and data-contract serialization leaves out the descriptors.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using System.Collections.Generic;

namespace MILEZO.MOB.Core.Data.Overview
{
    public class UiModelOverview<TObj> where TObj : class, IModel, new()
    {
        public List<TObj> Objs { get; set; }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<BaseObjProperty<TObj>> Properties { get; set; }

        public UiModelOverview()
        {
            Properties = new List<BaseObjProperty<TObj>>();
            Objs = new List<TObj>();
        }
    }
}
