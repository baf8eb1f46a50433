namespace MILEZO.Shared.Core.Data
{
    /// <summary>
    /// Marks the data a client sends in a request.
    /// </summary>
    public interface IBaseRequestData
    {
    }
}
