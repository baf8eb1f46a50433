/*
 * Base for query filters: ToDict maps each non-null property to its HttpQueryParam name by
 * reflection; subclasses copy their own fields via Clone and FillParam.
 */
using MOB.Common.Http;
using System.Collections.Generic;
using System.Reflection;

namespace MILEZO.MOB.Api.Param
{
    public abstract class QueryParam
    {
        public abstract QueryParam Clone();

        public Dictionary<string, string> ToDict()
        {
            var result = new Dictionary<string, string>();

            foreach (var prop in GetType().GetRuntimeProperties())
            {
                var value = this.GetPropValue(prop);

                // Example: PageSize 20, IsDeleted true, rest null gives pageSize = "20", isDeleted
                // = "True". Add throws on a null key, so every non-null property needs the
                // attribute.
                if (value != null)
                {
                    result.Add(this.GetPropKey(prop), value);
                }
            }

            return result;
        }

        protected virtual string GetPropKey(PropertyInfo prop)
        {
            var attr = prop.GetCustomAttribute(typeof(HttpQueryParamAttribute)) as HttpQueryParamAttribute;

            return attr?.Name;
        }

        protected virtual string GetPropValue(PropertyInfo prop)
        {
            var value = prop.GetValue(this);

            return value?.ToString();
        }

        protected virtual void FillParam(QueryParam obj)
        {
        }
    }
}
