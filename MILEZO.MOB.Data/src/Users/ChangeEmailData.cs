/*
 * Payload for an email change: the new address, a password and an optional ClTime.
 */
namespace MILEZO.MOB.Data.Users
{
    public class ChangeEmailData
    {
		public string NewEmail { get; set; }
		public string Password { get; set; }
		public long? ClTime { get; set; }
	}
}
