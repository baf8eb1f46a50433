/*
 * Base class for model data that tracks edits by property metadata id. Ids in DirtyList mark which
 * entries of Properties need updating, and GetDirtyProperties filters the properties by that set.
 * Both checks walk Properties in order and stop at the first problem, returning a MobErrorInfo, or
 * null when every property passes.
 */
using MILEZO.MOB.Data.Error;
using MILEZO.MOB.Data.Property;
using MOB.Common.Error;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace MILEZO.MOB.Data.Model
{
    public abstract class BaseModelData
    {
        protected IModel mModel;
        /// <summary>
        /// save all property ids which need update
        /// </summary>
        public HashSet<string> DirtyList { get; private set; }

        [IgnoreDataMember]
        public List<IObjProperty> Properties { get; set; }

        protected BaseModelData()
        {
            this.DirtyList = new HashSet<string>();
            this.Properties = new List<IObjProperty>();
        }

        /// <summary>
        /// This constructor leaves Properties null, which is why every reader of Properties checks
        /// it for null first.
        /// </summary>
        protected BaseModelData(IModel model)
        {
            this.DirtyList = new HashSet<string>();

            this.mModel = model;
        }

        /// <summary>
        /// Because DirtyList is a set, marking the same id twice keeps one entry, and a single Undo
        /// removes it.
        /// </summary>
        public void SetDirty(string metadataId){
            this.DirtyList.Add(metadataId);
        }
        public void Undo(string metadataId){
            this.DirtyList.Remove(metadataId);
        }
        public bool IsDirty(string metadataId)
        {
            return this.DirtyList.Contains(metadataId);
        }

        public IObjProperty GetProperty(string metadataId)
        {
            if(this.Properties != null)
            {
                // Returns the first property whose metadata id matches, or null if none does.
                return this.Properties.FirstOrDefault((p) =>
                {
                    return p.Metadata.Id == metadataId;
                });
            }

            return null;
        }

        public TProp GetProperty<TProp>(string metadataId)
            where TProp : class
        {
            // Null both when no property matches and when the match is not a TProp.
            return GetProperty(metadataId) as TProp;
        }

        public List<IObjProperty> GetDirtyProperties()
        {
            if (this.Properties != null)
            {
                return this.Properties.Where((p) =>
                {
                    return this.DirtyList.Contains(p.Metadata.Id);
                }).ToList();
            }

            return new List<IObjProperty>();
        }

        public MobErrorInfo CheckIsAllRequiredPropertyFillIn()
        {
            if(this.Properties != null)
            {
                foreach (var property in this.Properties)
                {
                    // Hidden properties are skipped, so a required but invisible empty property
                    // never fails this check.
                    if(property.Metadata.Visible && property.Metadata.Required && property.IsEmptyValue())
                    {
                        var error = new DataErrorHelper().GetMobErrorInfo(DataErrorCode.RequiredField, MobErrorType.ClientError);
                        // The message names only the first failing property, using its display
                        // name.
                        error.Message = string.Format(Resources.DataStrings.Error_MessagePropertyRequired, property.Metadata.DisplayName);

                        return error;
                    }
                }
            }
            
            return null;
        }

        public MobErrorInfo Validate()
        {
            if(this.Properties != null)
            {
                foreach (var property in this.Properties)
                {
                    // Each property validates itself; the first non-null error is returned and the
                    // remaining properties are not checked.
                    var error = property.Validate();

                    if(error != null)
                    {
                        return error;
                    }
                }
            }
            

            return null;
        }
    }
}
