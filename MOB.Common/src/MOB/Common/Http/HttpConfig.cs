/*
 * Bundles the settings for an HTTP client: server URL, timeout, compression, Accept types, auth
 * header and a set of default headers. It defines value equality over these so two configs can be
 * compared or used as dictionary keys. The default headers live in a dictionary that is serialized
 * lazily to a JSON string, and the string's hash is cached. Each mutator sets a dirty flag, and
 * GenerateStringIfNeeded rebuilds the string and hash on the next GetHashCode, Equals or ToString
 * call. HeaderAccept, IsVerbose and DisposedHttpContentManually play no part in equality or
 * hashing.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;

namespace MOB.Common.Http
{
    public class HttpConfig
    {
        public string ServerUrl { get; set; }
        public int Timeout { get; set; }
        public bool IsCompressed { get; set; }
        public List<MediaTypeWithQualityHeaderValue> HeaderAccept { get; set; }
        public AuthenticationHeaderValue AuthHeader { get; set; }

        /// <summary>
        /// Starts out true so the first GetHashCode, Equals or ToString call builds the string.
        /// </summary>
        private bool mIsObsoleteDefaultHeader = true;
        private string mDefaultHeaderString = string.Empty;
        private Dictionary<string,string> mDefaultHeader = null;
        /// <summary>
        /// Returns the cached string as last built. Before the first GetHashCode, Equals or
        /// ToString call it is empty.
        /// </summary>
        public string DefaultHeaderString
        {
            get
            {
                return mDefaultHeaderString;
            }
        }

        private int mDefaultHeaderHashCode = 0;
        
        public HttpConfig()
        {
            ServerUrl = string.Empty;
            Timeout = 300;
            IsCompressed = true;
            HeaderAccept = new List<MediaTypeWithQualityHeaderValue>();
            HeaderAccept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            NeedAuthentication = true;
            mDefaultHeader = new Dictionary<string, string>();    
            IsVerbose = false;
            DisposedHttpContentManually = true;
        }


        public bool NeedAuthentication { get; set; }
        /// <summary>
        /// Hands back a separate dictionary, so callers can change it without touching this config
        /// or its cached string.
        /// </summary>
        public Dictionary<string, string> GetDefaultHeaderCopy()
        {
            Dictionary<string, string> copyDict = new Dictionary<string, string>();
            foreach(KeyValuePair<string,string> kvp in mDefaultHeader)
            {
                copyDict.Add(kvp.Key, kvp.Value);
            }
            return copyDict;
        }
        /// <summary>
        /// Keeps the given dictionary as the stored one and marks the string for rebuild.
        /// </summary>
        public void SetDefaultHeader(Dictionary<string,string> headers)
        {
            mDefaultHeader = headers;
            mIsObsoleteDefaultHeader = true;
        }
        public void AddDefaultHeader(string key,string value)
        {
            if(mDefaultHeader.ContainsKey(key))
            {
                mDefaultHeader[key] = value;
            }
            else
            {
                mDefaultHeader.Add(key, value);
            }
            mIsObsoleteDefaultHeader = true;
        }

        /// <summary>
        /// The dirty flag is set only when the key was present, so removing an absent key keeps the
        /// cached string.
        /// </summary>
        public void RemoveDefaultHeader(string key)
        {
            if(mDefaultHeader.ContainsKey(key))
            {
                mDefaultHeader.Remove(key);
                mIsObsoleteDefaultHeader = true;
            }
        }

        public bool IsVerbose
        {
            get; set;
        }

        public bool DisposedHttpContentManually
        {
            get; set;
        }
        private void GenerateStringIfNeeded()
        {
            if(mIsObsoleteDefaultHeader == true)
            {
                mDefaultHeaderString = ObjectToJsonExtensions.Serialize(mDefaultHeader);
                mDefaultHeaderHashCode = mDefaultHeaderString.GetHashCode();
                mIsObsoleteDefaultHeader = false;
            }
        }

        /// <summary>
        /// XORs the hashes of the same members that Equals compares. The header part comes from the
        /// serialized string, so configs whose header strings match also hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            GenerateStringIfNeeded();
            int authHashCode = this.AuthHeader != null ? this.AuthHeader.GetHashCode() : 0;

            return ServerUrl.GetHashCode() ^ Timeout.GetHashCode() ^ IsCompressed.GetHashCode() ^ NeedAuthentication.GetHashCode() ^ authHashCode ^ this.mDefaultHeaderHashCode;
        }

        public override bool Equals(object obj)
        {
            GenerateStringIfNeeded();
            // The is check already rules out null, so only HttpConfig instances can compare equal.
            if (obj != null && (obj is HttpConfig))
            {
                HttpConfig otherConfig = obj as HttpConfig;
                otherConfig.GenerateStringIfNeeded();
                // Both null counts as equal; otherwise the comparison is delegated to
                // AuthHeader.Equals.
                bool IsEqualAuth = AuthHeader != null ? AuthHeader.Equals(otherConfig.AuthHeader) : otherConfig.AuthHeader == null;
                return ServerUrl.Equals(otherConfig.ServerUrl) && Timeout.Equals(otherConfig.Timeout) &&
                    IsCompressed.Equals(otherConfig.IsCompressed) &&
                    NeedAuthentication.Equals(otherConfig.NeedAuthentication) && IsEqualAuth && this.DefaultHeaderString.Equals(otherConfig.DefaultHeaderString);
            }
            else
                return false;
        }
        public override string ToString()
        {
            GenerateStringIfNeeded();
            return string.Format("Url: {0} Timeout: {1} Compress: {2} Auth: {3} Header: {4}", ServerUrl, Timeout, IsCompressed, NeedAuthentication, DefaultHeaderString);
        }
    }
}
