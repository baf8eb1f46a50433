/*
 * Carries a list of object properties and a list of model objects; both start out null.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using System.Collections.Generic;

namespace MILEZO.MOB.Core.Inputs
{
    public class ObjectInputData
    {
        public List<IObjProperty> PropertyList { get; set; }
        public List<IModel> Objects { get; set; }

        public ObjectInputData()
        {

        }
    }
}
