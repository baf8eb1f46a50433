/*
 * Holds four unsigned 32-bit words, A to D, as public mutable fields.
 */
namespace MOB.Common.Security
{
	public struct MsgDigestStruct
	{
    public uint A, B, C, D;
  };
  
}
