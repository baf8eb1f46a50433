/*
 * Copies a shared error info field by field into a mobile error info, mapping its type through
 * ToMobModel.
 */
using MOB.Common.Error;

namespace MILEZO.MOB.Error
{
    public static class ErrorInfoExtensions
    {
        public static MobErrorInfo ToModel(this MILEZO.Shared.Core.Error.ErrorInfo errorInfo)
        {
            return new MobErrorInfo()
            {
                Code = errorInfo.Code,
                Message = errorInfo.Message,
                StrCode = errorInfo.StrCode,
                Type = errorInfo.Type.ToMobModel()
            };
        }
    }
}
