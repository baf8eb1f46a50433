/*
 * Checks whether an int can be built by subtracting the declared values of an enum, largest first,
 * and converts it to that enum when it can.
 */
using System;
using System.Linq;

namespace MILEZO.MOB.Data.Property.Helper
{
    public static class EnumExtensions
    {
        public static bool TryConvertToEnum<TEnum>(this int instance, out TEnum result) where TEnum : struct
        {
            var enumType = typeof(TEnum);
            var remaining = instance;
            // Each declared value not above the input is subtracted while the running remainder
            // stays positive. With members 1, 2 and 4, an input of 6 gives 6−4=2, then 2−2=0, and
            // 1 is skipped, so the result is true.
            remaining = Enum.GetValues(enumType).Cast<int>()
                .OrderByDescending(n => n)
                .Where(value => instance >= value)
                .Aggregate(remaining, (current, value) => current > 0 ? current - value : current);
            // Only an exact zero counts; otherwise result is default(TEnum) and false is returned.
            var isValueDefined = remaining == 0;
            if (remaining == 0)
                result = (TEnum)Enum.ToObject(enumType, instance);
            else
                result = default(TEnum);
            return isValueDefined;
        }
    }
}
