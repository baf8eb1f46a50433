/*
 * Builds a mobile error info for an enum value: it converts the mobile error type to the shared
 * one, asks the base helper, then converts the result back.
 */
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Error;
using MOB.Common.Error;

namespace MILEZO.MOB.Error
{
    public abstract class BaseMilezoErrorHelper : BaseErrorHelper
    {
        protected BaseMilezoErrorHelper()
        {

        }

        public MobErrorInfo GetMobErrorInfo<TEnum>(TEnum enumValue, MobErrorType type = MobErrorType.Validation)
        {
            return base.GetErrorInfo(enumValue, type.ToSharedModel()).ToModel();
        }
    }
}
