using System;
using System.Runtime.Serialization;

namespace MILEZO.MOB.Api.OAuth
{
    /// <summary>
    /// DataContract serialization uses the DataMember names, so the wire keys are the snake_case
    /// and dotted names below rather than the property names.
    /// </summary>
    [DataContract]
    public class OAuthApiModel
    {
        /// <summary>
        /// Access token.
        /// </summary>
        [DataMember(Name = "access_token", IsRequired = true)]
        public string AccessToken { get; set; }

        /// <summary>
        /// Token type.
        /// </summary>
        [DataMember(Name = "token_type", IsRequired = true)]
        public string TokenType { get; set; }

        /// <summary>
        /// Expiration time.
        /// </summary>
        [DataMember(Name = "expires_in", IsRequired = true)]
        public string ExpiresIn { get; set; }


        /// <summary>
        /// Refresh token
        /// </summary>
        [DataMember(Name = "refresh_token", IsRequired = true)]
        public string RefreshToken { get; set; }

        /// <summary>
        /// Time when the token was issued.
        /// </summary>
        [DataMember(Name = ".issued", IsRequired = true)]
        public DateTimeOffset IssuedTime { get; set; }

        /// <summary>
        /// Time when the token expires.
        /// </summary>
        [DataMember(Name = ".expires", IsRequired = true)]
        public DateTimeOffset ExpiresTime { get; set; }
    }
}
