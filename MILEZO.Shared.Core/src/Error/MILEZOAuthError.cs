/*
 * Auth error names with implicit values, counting from unknown at 0 up to account_deleted at 7.
 */
namespace MILEZO.Shared.Core.Error
{
    public enum MILEZOAuthError
    {
        unknown,
        invalid_request,
        invalid_client,
        invalid_grant,
        unauthorized_client,
        unsupported_grant_type,
        invalid_scope,
        account_deleted
    }
}
