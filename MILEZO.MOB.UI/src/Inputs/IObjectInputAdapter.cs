/*
 * Object input adapter shape: selectable object entries in Datas and one integer Value.
 */
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using System.Collections.Generic;

namespace MILEZO.MOB.UI.Inputs
{
    public interface IObjectInputAdapter
    {
        List<ObjectSelectionRefObjData> Datas { get; set; }
        int Value { get; set; }
    }
}
