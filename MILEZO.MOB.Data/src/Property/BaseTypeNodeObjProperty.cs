/*
 * Represents a node-style property whose title is the metadata display name and whose value is the
 * free text SubTitle. Value, GetDisplay and GetRawValue all come from SubTitle.
 */
using System;

namespace MILEZO.MOB.Data.Property
{
    public abstract class BaseTypeNodeObjProperty<TObj> : BaseObjProperty<TObj>, ITypeNodeObjProperty
        where TObj : class
    {
        #region Properties

        public string Title
        {
            get
            {
                return Metadata.DisplayName;
            }
            // Writes are discarded; Title always reflects Metadata.DisplayName.
            set
            {
                
            }
        }

        public virtual string SubTitle { get; set; }

        public override string Value
        {
            get => SubTitle;
            set => SubTitle = value;
        }

        #endregion

        public override IComparable GetRawValue()
        {
            return GetDisplay();
        }

        public override void Initialize()
        {
            //nothing to do
        }

        public override string GetDisplay()
        {
            return SubTitle;
        }
    }
}
