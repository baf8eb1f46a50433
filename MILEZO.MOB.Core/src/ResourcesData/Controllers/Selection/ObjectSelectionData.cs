/*
 * Pairs a type object property with a callback that takes a string, held in two settable
 * properties.
 */
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Core.ResourcesData.Controllers.Selection
{
    public class ObjectSelectionData
    {
        public ITypeObjectObjProperty Prop { get; set; }
        public Action<string> CompleteHandler { get; set; }
    }
}
