/*
 * Payload for a password change: old and new password and an optional ClTime.
 */
namespace MILEZO.MOB.Data.Users
{
    public class ChangePasswordData
    {
		public string OldPassword { get; set; }
		public string NewPassword { get; set; }
		public long? ClTime { get; set; }
	}
}
