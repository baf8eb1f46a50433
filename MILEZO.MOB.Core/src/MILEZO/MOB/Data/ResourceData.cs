/*
 * Tracks one model object together with the metadata ids marked dirty on it. Update, Undo and
 * IsDirty act only when the object passed in has the same Id as the held one. Replacing the object
 * with an unequal value resets the dirty set.
 */
using System;
using System.Collections.Generic;

using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data
{
    public class ResourceData<TObj> where TObj : IModel
    {
        #region Member Variables
        private TObj mObj;
        #endregion

        #region Properties
        public List<string> DirtyIdList { get; private set; }

        public TObj Obj
        {
            get { return mObj;  }
            set
            {
                // Assigning a value that object.Equals finds equal keeps the dirty ids; any other
                // value clears them.
                if (!object.Equals(this.mObj, value))
                {
                    this.mObj = value;
                    this.DirtyIdList.Clear();
                }
            }
        }
        #endregion

        #region Constructors
        public ResourceData(TObj obj)
        {
            mObj = obj;
            DirtyIdList = new List<string>();
        }
        #endregion

        #region Functions
        /// <summary>
        /// Each id is kept once: calling Update(a, "x") twice leaves the list as ["x"]. An object
        /// with a different Id is ignored.
        /// </summary>
        public void Update(TObj obj, string metadataId)
        {
            if (this.Obj.Id == obj.Id && !DirtyIdList.Contains(metadataId))
            {
                DirtyIdList.Add(metadataId);
            }
        }

        /// <summary>
        /// Removes every copy of the id. An object with a different Id leaves the list unchanged.
        /// </summary>
        public void Undo(TObj obj, string metadataId)
        {
            if (this.Obj.Id == obj.Id)
            {
                DirtyIdList.RemoveAll(id => id.Equals(metadataId));
            }
        }

        /// <summary>
        /// Is false for an object with a different Id even when the id is listed. For example,
        /// after Update(a, "x"), IsDirty(b, "x") is false when b.Id differs from a.Id.
        /// </summary>
        public bool IsDirty(TObj obj, string metadataId)
        {
            return (this.Obj.Id == obj.Id && DirtyIdList.Contains(metadataId));
        }
        #endregion
    }
}
