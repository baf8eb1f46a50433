using MOB.Common.Data;
using MOB.Common.Error;

namespace MOB.Common.TaskAction
{
    /// <summary>
    /// Generic interface for task actions execution responses.
    /// </summary>
    public interface ITaskResult
    {
        /// <summary>
        /// Gets or sets the response status and error state.
        /// </summary>
        ResultState State { get; set; }

        /// <summary>
        /// Gets or sets the error data in case of <see cref="ResultState.Error"/> or <see cref="ResultState.Cancelled"/> in <see cref="State"/>
        /// </summary>
        MobErrorData ErrData { get; set; }
    }
}
