/*
 * Incoming email event record with fifteen properties. Thirteen are plain strings, including
 * Timestamp and Attempt, so any conversion falls to the code that reads them; only ObjectId and
 * ContextId are typed as Guid.
 */
using System;

namespace MILEZO.Shared.Plugins.Main.Email.V1
{
    public interface IEmailEventRequestDto
    {
        string Email { get; set; }
        string Timestamp { get; set; }
        string SmtpId { get; set; }
        string Event { get; set; }
        string Category { get; set; }
        string SgEventId { get; set; }
        string SgMessageId { get; set; }
        string Response { get; set; }
        string Attempt { get; set; }
        string Reason { get; set; }
        string Status { get; set; }
        Guid ObjectId { get; set; }
        Guid ContextId { get; set; }
        string ResourceId { get; set; }
        string SiteId { get; set; }
    }
}
