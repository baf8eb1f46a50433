/*
 * Carries the descriptive settings of one property, such as its display name, value type and unit,
 * and the Visible, ReadOnly and Required flags that validation reads.
 */
using MILEZO.Shared.Core.Units;
using System;

namespace MILEZO.MOB.Data.Property
{
    public class ObjMetadata
    {
        public string Id { get; set; }

        public string Category { get; set; }

        public string Name { get; set; }

        public string DisplayCategory { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        public DataType ValueType { get; set; }

        public bool ReadOnly { get; set; }

        public bool Required { get; set; }


        public bool MultiLine { get; set; }

        public string Parent { get; set; }

        public IUnit Unit { get; set; }

        public int Precision { get; set; }

        public decimal StepPoint { get; set; }

        public bool Visible { get; set; }

        /// <summary>
        /// The defaults describe a visible, editable, optional single-line field with precision 0,
        /// no parent and a DefaultUnit.
        /// </summary>
        public ObjMetadata()
        {
            ReadOnly = false;
            Precision = 0;
            Required = false;
            MultiLine = false;
            Parent = string.Empty;
            Visible = true;
            Unit = new DefaultUnit();
        }
    }
}
