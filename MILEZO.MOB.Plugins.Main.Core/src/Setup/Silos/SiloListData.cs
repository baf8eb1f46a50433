/*
 * Holds what the silo list screen shows: the editable Silo objects with their change tracking, and
 * one display model per silo. GetData fills both in the same order, so a model's index matches its
 * silo's.
 */
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data.Silos;
using System.Collections.Generic;

namespace MILEZO.MOB.Plugins.Main.Core.Setup.Silos
{
    public class SiloListData
    {
        public CrudObjData<Silo> CrudObjDatas { get; set; }              // Silo model
        public List<SiloListSiloModel> Models { get; set; } // List of model (that would be shown in the UI)

        public SiloListData()
        {
            CrudObjDatas = new CrudObjData<Silo>();
            Models = new List<SiloListSiloModel>();
        }
    }

    public class SiloListSiloModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ConnectionCount { get; set; }
        public bool IsBFNIntegrated { get; set; }

        public SiloListSiloModel()
        {
        }

        /// <summary>
        /// Copies each field across, so GetDataCopy's snapshot holds separate model instances that
        /// can change without affecting the originals.
        /// </summary>
        public SiloListSiloModel(SiloListSiloModel model)
        {
            Id = model.Id;
            Name = model.Name;
            ConnectionCount = model.ConnectionCount;
            IsBFNIntegrated = model.IsBFNIntegrated;
        }
    }
}
