/*
 * Carries the outcome of an operation: a ResultState plus error data, with a generic subclass that
 * adds a payload. Constructors without errors start in the given state, Success by default. Those
 * taking error infos start in Error, and AddError or AddErrors switch any state to Error while
 * appending.
 */
using MOB.Common.Data;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB
{
    /// <summary> EventArguments for MILEZO Domain </summary>
    public class MilezoEventArgs : EventArgs, ITaskResult
    {
        public MilezoEventArgs()
            :this(ResultState.Success)
        {

        }

        public MilezoEventArgs(ResultState state)
        {
            State = state;
            ErrData = new MobErrorData();
        }

        public MilezoEventArgs(MobErrorInfo errInfo)
        {
            State = ResultState.Error;
            ErrData = new MobErrorData(errInfo);
        }

        public MilezoEventArgs(List<MobErrorInfo> errInfos)
        {
            State = ResultState.Error;
            ErrData = new MobErrorData(errInfos);
        }

        /// <summary>
        /// Takes State and ErrData from args. Because this overload takes the non-generic type, a
        /// generic source's Data is not carried over.
        /// </summary>
        public MilezoEventArgs(MilezoEventArgs args)
        {
            this.State = args.State;
            this.ErrData = args.ErrData;
        }

        /// <summary>
        /// IsSuccess, IsCancelled and HasError all read this one value, so at most one of them is
        /// true.
        /// </summary>
        public ResultState State { get; set; }

        public MobErrorData ErrData { get; set; }

        /// <summary>
        /// Gets a value indicating whether this managerEventArgs instance has succeeded.
        /// </summary>
        public bool IsSuccess => State == ResultState.Success;

        /// <summary>
        /// Gets a value indicating whether this managerEventArgs instance is cancelled.
        /// </summary>
        public bool IsCancelled => State == ResultState.Cancelled;

        /// <summary>
        /// Gets a value indicating whether this managerEventArgs instance has error.
        /// </summary>
        public bool HasError => State == ResultState.Error;

        /// <summary>
        /// Sets Error even if the result was Success or Cancelled before, so an added error always
        /// makes HasError true.
        /// </summary>
        public void AddError(MobErrorInfo errInfo)
        {
            State = ResultState.Error;
            ErrData.Errors.Add(errInfo);
        }

        public void AddErrors(List<MobErrorInfo> errInfos)
        {
            State = ResultState.Error;
            ErrData.Errors.AddRange(errInfos);
        }

        public override string ToString()
        {
            return $"[MilezoEventArgs: State={State}, ErrData={ErrData}]";
        }
    }

    /// <summary>
    /// Generic version for <see cref="MILEZO.MOB.MilezoEventArgs"/>
    /// </summary>
    public class MilezoEventArgs<T> : MilezoEventArgs
    {
        /// <summary>
        /// No constructor sets Data; it stays default(T) until assigned.
        /// </summary>
        public T Data { get; set; }

        public MilezoEventArgs()
            :this(ResultState.Success)
        {

        }

        public MilezoEventArgs(ResultState state)
            : base(state)
        {

        }

        public MilezoEventArgs(MobErrorInfo errInfo)
            :base(errInfo)
        {

        }

        public MilezoEventArgs(List<MobErrorInfo> errInfos)
            :base(errInfos)
        {

        }

        public MilezoEventArgs(MilezoEventArgs args)
            :base(args)
        {

        }
    }
}
