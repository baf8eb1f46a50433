/*
 * Local model of one permission held by the current user. Its Id is derived from ContextId and
 * Code and is rebuilt whenever either value changes; CreateObject reverses this by splitting an Id
 * back into its parts.
 */
using System;
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Permissions
{
    public class PermissionMe : BaseModel
    {
        public int Type { get; set; }

        private string mContextId;
        public string ContextId
        {
            get
            {
                return mContextId;
            }
            set
            {
                if (mContextId != value)
                {
                    mContextId = value;
                    Id = CreateId(ContextId, Code.ToString());
                }
            }
        }
        private int mCode;
        public int Code
        {
            get
            {
                return mCode;
            }
            set
            {
                if (mCode != value)
                {
                    mCode = value;
                    Id = CreateId(ContextId, Code.ToString());
                }
            }
        }        
        public int? AccessLevel { get; set; }

        public static string CreateId(string contextId, string permissionCode)
        {
            // For example, ContextId "abc" with code "7" gives "abc_7", while a null or empty
            // ContextId gives just "7".
            if (!string.IsNullOrEmpty(contextId))
                return contextId + '_' + permissionCode;

            return permissionCode.ToString();
        }

        public static PermissionMe CreateObject(string id)
        {
            var obj = new PermissionMe();
            // A ContextId that itself contains '_' splits into more than two parts and matches
            // neither case, so the object comes back with default values. A non-numeric code part
            // makes Convert.ToInt32 throw FormatException.
            string[] splitStrings = id.Split('_');
            switch (splitStrings.Length)
            {
                case 1:
                    obj.Code = Convert.ToInt32(splitStrings[0]);
                    break;
                case 2:
                    obj.ContextId = splitStrings[0];
                    obj.Code = Convert.ToInt32(splitStrings[1]);
                    break;
            }
            return obj;
        }
    }
}
