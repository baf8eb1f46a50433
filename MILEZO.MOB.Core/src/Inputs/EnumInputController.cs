/*
 * Turns enum options into display/value pairs and converts between selected indexes, selected
 * values and a single combined integer. For combinable data the combined value is a bit mask: an
 * option is selected when all of its bits are set, and indexes are summed back into a value. For
 * non-combinable data the combined value is just the one selected value. Both GetData overloads
 * run through PerformTask on the medium-priority scheduler, with no cancellation source.
 */
using MILEZO.MOB.Data.Property;
using MOB.Common;
using MOB.Common.TaskAction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Core.Inputs
{
    public class EnumInputController : CoreController
    {
        public ITypeEnumObjProperty Property { get; set; }

        public EnumInputController(ITaskSchedulerProvider schedulerProvider) : base(schedulerProvider.MediumPriorityScheduler)
        {
        }

        /// <summary>
        /// Requires Property to be set; each Enums entry becomes one option, with its key as Value,
        /// in the order Property.Enums enumerates.
        /// </summary>
        public Task<MilezoEventArgs<EnumInputData>> GetData()
        {
            return PerformTask("EnumInputController.GetData", (ct) => {
                List<EnumData> datas = new List<EnumData>();
                foreach(KeyValuePair<int, string> item in Property.Enums)
                {
                    datas.Add(new EnumData() { Display = item.Value, Value = item.Key});
                }

                return Task.FromResult(new MilezoEventArgs<EnumInputData> { Data = new EnumInputData { Datas = datas } });
            }, null, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Pairs the two arrays by position, so enumValues must be at least as long as enumDisplay.
        /// </summary>
        public Task<MilezoEventArgs<EnumInputData>> GetData(string[] enumDisplay, int[] enumValues)
        {
            return PerformTask("EnumInputController.GetData", (ct) => {
                List<EnumData> datas = new List<EnumData>();
                for (int i = 0; i < enumDisplay.Length; i++)
                {
                    datas.Add(new EnumData() { Display = enumDisplay[i], Value = enumValues[i] });
                }

                return Task.FromResult(new MilezoEventArgs<EnumInputData> { Data = new EnumInputData { Datas = datas } });
            }, null, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Maps each selected value to its position in Datas. A value with no matching option gives
        /// -1, for example -1 in non-combinable data.
        /// </summary>
        public List<int> ToSelectedIndexes(EnumInputData data, int combinedValue)
        {
            List<int> results = new List<int>();

            foreach(int value in ToSelectedValues(data, combinedValue)) {
                results.Add(data.Datas.FindIndex(i => i.Value == value));
            }

            return results;
        }

        /// <summary>
        /// An empty string means 0 (nothing selected) for combinable data and -1 otherwise. A
        /// string that does not parse becomes 0, because TryParse sets its out value to 0 on
        /// failure.
        /// </summary>
        public List<int> ToSelectedValues(EnumInputData data, string strCombinedValue)
        {
            int value = -1;
            if (string.IsNullOrEmpty(strCombinedValue))
            {
                if(data.Combinable)
                {
                    value = 0;
                } else
                {
                    value = -1;
                }
            } else
            {
                int.TryParse(strCombinedValue, out value);
            }

            return ToSelectedValues(data, value);
        }

        public List<int> ToSelectedValues(EnumInputData data, int combinedValue)
        {
            List<int> results = new List<int>();

            if(data.Combinable)
            {
                // Example: with options 1, 2 and 4 and a combined value of 5, options 1 and 4 are
                // selected. An option with value 0 always matches.
                results.AddRange(data.Datas.Where(i => (i.Value & combinedValue) == i.Value).Select(j => j.Value));
            } else
            {
                results.Add(combinedValue);
            }

            return results;
        }

        public int ToCombinedValues(EnumInputData data, IEnumerable<int> selectedIndexes)
        {
            int result = 0;
            if(selectedIndexes != null)
            {
                foreach(var index in selectedIndexes)
                {
                    if(index >= 0 && index < data.Datas.Count)
                    {
                        // Summing acts as a bitwise OR only when the chosen options use distinct
                        // bits, and a repeated index is added twice. Indexes out of range are
                        // ignored, so null or empty input gives 0.
                        result += data.Datas.ElementAt(index).Value;
                    }
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Combinable defaults to false and neither GetData overload sets it, so callers set it for
    /// bit-mask use.
    /// </summary>
    public class EnumInputData
    {
        public List<EnumData> Datas { get; set; }
        public bool Combinable { get; set; }

        public EnumInputData()
        {
            this.Datas = new List<EnumData>();
        }
    }

    public class EnumData
    {
        public string Display { get; set; }
        public int Value { get; set; }
    }
}
