/*
 * Enum input adapter shape: display strings in Datas, integers in Value.
 */
using MILEZO.MOB.Core;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.UI.Inputs
{
    internal interface IEnumInputAdapter
    {
        List<String> Datas { get; set; }
        List<int> Value { get; set; }
    }
}
