using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using MOB.Common.Security;

namespace MILEZO.MOB.Core.Gravatar
{
    /// <summary>
    /// Downloads the avatar for one e-mail address. Image stays null until a load succeeds, and it
    /// is also null after a failed load.
    /// </summary>
    public class GravatarController
    {
        #region Statics

        private static readonly string GRAVATAR_URL = "http://www.gravatar.com/avatar/";
        #endregion Statics

        #region Members

        private string mEmail;
        private byte[] mResult;
        #endregion Members

        #region Properties

        /// <summary>
        /// Gets the image as stream.
        /// </summary>
        /// <value>The image as stream.</value>
        public MemoryStream ImageAsStream
        {
            // Throws ArgumentNullException while Image is still null, that is, before a successful
            // load.
            get { return new MemoryStream(Image); }
        }

        /// <summary>
        /// Gets the hash.
        /// </summary>
        /// <value>The hash.</value>
        public string Hash
        {
            get { return Md5.GetHashString(mEmail.ToLower().Trim()).ToLower(); }
        }

        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <value>The image.</value>
        public byte[] Image
        {
            get { return mResult; }
        }

        #endregion Properties

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="T:MILEZO.MOB.Core.Gravatar.GravatarController"/> class.
        /// </summary>
        /// <param name="email">Email.</param>
        public GravatarController(string email)
        {
            mEmail = email;
        }
        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Loads the gravatar
        /// </summary>
        /// <returns>An awaitable task object</returns>
        public async Task LoadImageAsync()
        {
            // The default size is 150 pixels.
            mResult = await GetImage(Hash, 150);

        }

        /// <summary>
        /// Loads the gravatar
        /// </summary>
        /// <returns>An awaitable task object</returns>
        /// <param name="size">The size of the resulting image</param>
        public async Task LoadImageAsync(int size)
        {
            mResult = await GetImage(Hash, size);

        }

        /// <summary>
        /// Gets the image from server.
        /// </summary>
        /// <returns>The image.</returns>
        /// <param name="hash">Hash.</param>
        /// <param name="size">Size.</param>
        private async Task<byte[]> GetImage(string hash, int size)
        {
            // A new HttpClient is created on every request and is never disposed.
            var httpClient = new HttpClient();

            string qry = BuildQueryString(size);

            var url =
                string.Format("{0}{1}{2}", GRAVATAR_URL, hash, qry);
            var requestUrl = url;
            try
            {
                var stream = await httpClient.GetStreamAsync(requestUrl);
                var output = new MemoryStream();
                await stream.CopyToAsync(output);
                return output.ToArray();
            }
            catch (Exception)
            {
                // Any failure returns null, including the 404 the service sends when an address
                // has no avatar, so callers cannot tell a missing avatar from a network error.
                return null;
            }
        }

        /// <summary>
        /// Builds the query string.
        /// </summary>
        /// <returns>The query string.</returns>
        /// <param name="size">Size.</param>
        private string BuildQueryString(int size)
        {
            // d=404 makes the service answer with a 404 instead of a default image when no avatar
            // exists, so a missing avatar ends up as null. For example, a size of 80 gives
            // "?d=404&s=80".
            return string.Empty + String.Format("?d=404&s={0}", size.ToString());
        }
        #endregion Public Methods
    }
}
