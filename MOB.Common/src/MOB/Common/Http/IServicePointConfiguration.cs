/*
 * Contract that takes a public key string and has a separate Start step.
 */
namespace MOB.Common.Http
{
    public interface IServicePointConfiguration
    {

        void SetPublicKey(string publicKey);

        void Start();
    }
}
