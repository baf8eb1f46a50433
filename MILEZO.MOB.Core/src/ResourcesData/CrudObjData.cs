/*
 * Keeps a list of model objects together with a per-Id record of pending create, update and delete
 * changes. Each change method edits Objects and then folds the change into ObjStatus through
 * UpdateStatus, which merges it with any earlier status for the same Id. UndoDelete and
 * OverrideObjStatus set status entries directly instead.
 */
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Model;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Core.ResourcesData
{
    public class CrudObjData<TObj> where TObj : MILEZO.MOB.Data.Model.IModel
    {
        public Dictionary<string, ObjStatus> ObjStatus { get; private set; }
        public List<TObj> Objects { get; private set; }

        public CrudObjData()
        {
            ObjStatus = new Dictionary<string, ObjStatus>();
            Objects = new List<TObj>();
        }

        /// <summary>
        /// Shallow copy: the dictionary and list are new, but the ObjStatus entries and objects are
        /// the same instances, so a DirtyIdList merged on one copy also shows in the other.
        /// </summary>
        public CrudObjData(CrudObjData<TObj> data)
        {
            ObjStatus = new Dictionary<string, ObjStatus>();
            Objects = new List<TObj>();

            foreach (var item in data.ObjStatus)
            {
                ObjStatus.Add(item.Key, item.Value);
            }

            foreach (var obj in data.Objects)
            {
                Objects.Add(obj);
            }
        }

        public void Add(TObj obj)
        {
            Objects.Add(obj);
            UpdateStatus(obj.Id, new MILEZO.MOB.Core.ResourcesData.ObjStatus { Status = MILEZO.MOB.Core.ResourcesData.ObjStatus.CrudStatus.Create });
        }

        public void Insert(int position, TObj obj)
        {
            Objects.Insert(position, obj);
            UpdateStatus(obj.Id, new MILEZO.MOB.Core.ResourcesData.ObjStatus { Status = MILEZO.MOB.Core.ResourcesData.ObjStatus.CrudStatus.Create });
        }

        /// <summary>
        /// Puts the object back at position and restores the given status snapshot; a null snapshot
        /// leaves the Id with no status entry at all.
        /// </summary>
        public void UndoDelete(int position, TObj obj, MILEZO.MOB.Core.ResourcesData.ObjStatus objStatus)
        {
            Objects.Insert(position, obj);
            ObjStatus.Remove(obj.Id);
            if (objStatus != null)
            {
                ObjStatus.Add(obj.Id, objStatus);
            }
        }

        public void UndoDelete(TObj obj, MILEZO.MOB.Core.ResourcesData.ObjStatus objStatus)
        {
            Objects.Add(obj);
            ObjStatus.Remove(obj.Id);
            if (objStatus != null)
            {
                ObjStatus.Add(obj.Id, objStatus);
            }
        }

        /// <summary>
        /// Only objects already in Objects, matched by Id, are marked, and metadataId goes into
        /// DirtyIdList. For example, Update(x, "a") then Update(x, "b") gives Update with [a, b].
        /// If the Id already has Create status, it stays Create and metadataId is not kept.
        /// </summary>
        public void Update(TObj obj, string metadataId)
        {
            if (Objects.Exists(p => p.Id == obj.Id))
            {
                var objStatus = new MILEZO.MOB.Core.ResourcesData.ObjStatus { Status = MILEZO.MOB.Core.ResourcesData.ObjStatus.CrudStatus.Update };
                objStatus.DirtyIdList.Add(metadataId);
                UpdateStatus(obj.Id, objStatus);
            }
        }

        /// <summary>
        /// The status is recorded before removal because the object is read from that position; a
        /// position at or past Count is ignored.
        /// </summary>
        public void Delete(int position)
        {
            if (Objects.Count > position)
            {
                var obj = Objects[position];

                UpdateStatus(obj.Id, new MILEZO.MOB.Core.ResourcesData.ObjStatus { Status = MILEZO.MOB.Core.ResourcesData.ObjStatus.CrudStatus.Delete });

                Objects.RemoveAt(position);
            }
        }

        /// <summary>
        /// Matches by the string form of Id; an unknown Id does nothing.
        /// </summary>
        public void Delete(string objId)
        {
            var obj = Objects.Find(p => p.Id.ToString() == objId);
            if (obj != null)
            {
                UpdateStatus(obj.Id, new MILEZO.MOB.Core.ResourcesData.ObjStatus { Status = MILEZO.MOB.Core.ResourcesData.ObjStatus.CrudStatus.Delete });

                Objects.Remove(obj);
            }
        }

        public void DeleteAll()
        {
            foreach (var obj in Objects)
            {
                UpdateStatus(obj.Id, new MILEZO.MOB.Core.ResourcesData.ObjStatus { Status = MILEZO.MOB.Core.ResourcesData.ObjStatus.CrudStatus.Delete });
            }
            Objects.Clear();
        }

        /// <summary>
        /// Replaces the dictionary reference itself, so later changes made here also show in the
        /// caller's dictionary.
        /// </summary>
        public void OverrideObjStatus(Dictionary<string, MILEZO.MOB.Core.ResourcesData.ObjStatus> objStatus)
        {
            ObjStatus = objStatus;
        }

        /// <summary>
        /// A new Id takes the given status. For a known Id, None changes nothing and Create
        /// overwrites. Update merges only new dirty ids into an existing Update and leaves Create
        /// or Delete as they are. Delete drops a Create entry entirely and replaces an Update. For
        /// example, Add then Delete leaves no entry for that Id.
        /// </summary>
        private void UpdateStatus(string id, MILEZO.MOB.Core.ResourcesData.ObjStatus objStatus)
        {
            if (ObjStatus.ContainsKey(id))
            {
                switch (objStatus.Status)
                {
                    //no need to update
                    case MILEZO.MOB.Core.ResourcesData.ObjStatus.CrudStatus.None:
                        break;
                    //we still keep create status if target obj is already create status
                    case MILEZO.MOB.Core.ResourcesData.ObjStatus.CrudStatus.Update:
                        if (ObjStatus[id].Status == MILEZO.MOB.Core.ResourcesData.ObjStatus.CrudStatus.Update)
                        {
                            var newDirtyIdList = objStatus.DirtyIdList.Except(ObjStatus[id].DirtyIdList);
                            if (newDirtyIdList.Any())
                            {
                                ObjStatus[id].DirtyIdList.AddRange(newDirtyIdList);
                            }
                            break;
                        }
                        break;
                    case MILEZO.MOB.Core.ResourcesData.ObjStatus.CrudStatus.Create:
                        ObjStatus[id] = objStatus;
                        break;
                    // An existing Delete status stays as it is.
                    case MILEZO.MOB.Core.ResourcesData.ObjStatus.CrudStatus.Delete:
                        if (ObjStatus[id].Status == MILEZO.MOB.Core.ResourcesData.ObjStatus.CrudStatus.Create)
                        { //if new then just remove from the record
                            ObjStatus.Remove(id);
                        }
                        else if (ObjStatus[id].Status == MILEZO.MOB.Core.ResourcesData.ObjStatus.CrudStatus.Update)
                        { //if update then just need to delete, not much double operation
                            ObjStatus[id] = objStatus;
                        }
                        break;
                }
            }
            else
            {
                ObjStatus.Add(id, objStatus);
            }
        }
    }
}
