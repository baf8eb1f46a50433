/*
 * Wraps a model for edit tracking; assigning a model that is not object.Equals to the current one
 * clears DirtyList, so dirty marks never carry over to another model, while reassigning an equal
 * one keeps them. The generic form casts the stored model to T on read.
 */
namespace MILEZO.MOB.Data.Model
{
    public class ModelData : BaseModelData
    {
        public IModel Model
        {
            get => this.mModel;
            set
            {
                if (!object.Equals(this.mModel, value))
                {
                    this.mModel = value;
                    this.DirtyList.Clear();
                }
            }
        }

        public ModelData()
        {
        }

        public ModelData(IModel model) : base(model)
        {
        }
    }

    public class ModelData<T> : BaseModelData where T : IModel
    {
        public T Model
        {
            get => (T)this.mModel;
            set
            {
                if (!object.Equals(this.mModel, value))
                {
                    this.mModel = value;
                    this.DirtyList.Clear();
                }
            }
        }

        public ModelData()
        {
        }
    }
}
