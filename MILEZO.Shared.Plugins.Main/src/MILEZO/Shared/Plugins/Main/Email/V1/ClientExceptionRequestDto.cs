/*
 * Carries a client exception request. Its four properties share their names with the
 * ClientExceptionObjectInfo columns.
 */
using System;

namespace MILEZO.Shared.Plugins.Main.Email.V1
{
    public class ClientExceptionRequestDto
    {
        public Guid ClientId { get; set; }
        public string ClientInfo { get; set; }
        public string Culture { get; set; }
        public string Description { get; set; }
    }
}
