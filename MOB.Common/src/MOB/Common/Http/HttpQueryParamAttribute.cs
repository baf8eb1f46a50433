/*
 * Attaches a Name string, set in the constructor, to a property. AttributeUsage limits it to
 * properties and, by default, to one per property.
 */
using System;

namespace MOB.Common.Http
{
    [AttributeUsage(AttributeTargets.Property)]
    public class HttpQueryParamAttribute : Attribute
    {
        public HttpQueryParamAttribute(string name)
        {
            Name = name;
        }
        public string Name { get;set; }
    }
}
