// Stand-in for the farm server: changedresources, attachments, feed-order steps, report PDF, support mail and push registration.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Net.Http.Headers;
using Newtonsoft.Json.Linq;

namespace Server.Stub
{
    public partial class Api
    {
        /// <summary>
        /// OrderStatus values (Suggested, Ordering, Ordered, Confirmed, Loaded, Delivered, Rejected).
        /// </summary>
        private const int OrderOrdered = 2;
        private static readonly Dictionary<string, int> OrderSteps = new Dictionary<string, int> { ["confirmed"] = 3, ["delivered"] = 5, ["rejected"] = 6 };

        /// <summary>
        /// Fields that the feed-supplier and component answers always carry (not nullable there): a
        /// record sent without them is stored with the server's defaults.
        /// </summary>
        private static readonly Dictionary<string, JObject> Defaults = new Dictionary<string, JObject>
        {
            ["masterdata/feedsuppliers"] = new JObject { ["selfProduced"] = false, ["enableFeedOrder"] = false, ["autoAccept"] = false },
            ["masterdata/components"] = new JObject { ["category"] = 0, ["percentageOfWheat"] = 0m, ["coccidiostat"] = 0 }
        };

        private readonly Dictionary<string, (byte[] Content, string Type)> mFiles = new Dictionary<string, (byte[], string)>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> mDevices = new Dictionary<string, string>();

        private async Task<bool> HandleSpecial(HttpContext ctx, string path, Dictionary<string, string> query, Account caller)
        {
            string method = ctx.Request.Method;
            (int, JToken)? result = await HandleUser(ctx, method, path, caller);
            Match orderStep = Regex.Match(path, "^feedmanagement/orders/(confirmed|delivered|rejected)/([^/]+)$");
            if (result != null)
            {
                // Answered by HandleUser (users/*).
            }
            else if (method == "POST" && path == "changedresources")
            {
                JToken body = await ReadJson(ctx);
                lock (mStore)
                {
                    result = ChangedResources(body, caller);
                }
            }
            else if (method == "POST" && path == "attachments")
            {
                result = await PostAttachment(ctx, caller);
            }
            else if (method == "PUT" && orderStep.Success)
            {
                JObject body = await ReadJson(ctx) as JObject ?? new JObject();
                lock (mStore)
                {
                    Entry order = mStore.Find("feedmanagement/orders", orderStep.Groups[2].Value);
                    if (order == null)
                    {
                        result = Error(404, ErrorCodes.InvalidResource, "No order with id " + orderStep.Groups[2].Value);
                    }
                    else
                    {
                        mStore.Update(order, body, caller.Id);
                        SetOrderStatus(order, OrderSteps[orderStep.Groups[1].Value]);
                        result = Ok(WithAttachments("feedmanagement/orders", order));
                    }
                }
            }
            else if (method == "GET" && path == "reports/token")
            {
                lock (mStore)
                {
                    result = Ok(new JValue(mAccounts.IssueOneTimeToken(caller, "report")));
                }
            }
            else if (method == "POST" && path == "emails/support")
            {
                JObject body = await ReadJson(ctx) as JObject ?? new JObject();
                string text = (ResourceStore.GetString(body, "description") ?? "").Replace('\r', ' ').Replace('\n', ' ');
                Console.WriteLine("MAIL support " + (ResourceStore.GetString(body, "email") ?? caller.Email)
                    + " type=" + ResourceStore.GetString(body, "supportType") + " " + text);
                result = (200, null);
            }
            else if (method == "POST" && (path == "notifications/register" || path == "notifications/unregister"))
            {
                JObject body = await ReadJson(ctx) as JObject ?? new JObject();
                string deviceId = ResourceStore.GetString(body, "deviceId") ?? "";
                lock (mStore)
                {
                    if (path == "notifications/register")
                    {
                        mDevices[deviceId] = ResourceStore.GetString(body, "handle");
                    }
                    else
                    {
                        mDevices.Remove(deviceId);
                    }
                }
                result = (200, null);
            }
            else
            {
                return false;
            }
            await Write(ctx, result.Value);
            return true;
        }

        /// <summary>
        /// POST changedresources: for each marker { contextId, name, lastUpdated } the resource is
        /// listed back with modifiedTick when a record in its context changed after lastUpdated.
        /// A null context is the caller's own (users/me, farms, organizations...), an organisation
        /// id for the organisation resources, otherwise a farm id (the empty GUID: the global farm).
        /// </summary>
        private (int, JToken) ChangedResources(JToken body, Account caller)
        {
            if (!(body is JArray markers))
            {
                return Error(400, ErrorCodes.InvalidModel, "A JSON array is expected.");
            }
            var changed = new JArray();
            foreach (JObject marker in markers.OfType<JObject>())
            {
                string name = ResourceStore.GetString(marker, "name");
                string contextId = ResourceStore.GetString(marker, "contextId");
                long.TryParse(ResourceStore.GetString(marker, "lastUpdated"), NumberStyles.Integer, CultureInfo.InvariantCulture, out long lastUpdated);
                long modified;
                if (name == "users/me")
                {
                    modified = caller.Tick;
                }
                else if (name != null && ResourceStore.Paths.Contains(name))
                {
                    IEnumerable<Entry> entries = Scoped(name, caller);
                    if (contextId != null)
                    {
                        string field = OrganizationResources.Contains(name) ? "organizationId" : "farmId";
                        entries = entries.Where(e => ResourceStore.Matches(e.Data, field, contextId));
                    }
                    modified = entries.Select(e => e.Tick).DefaultIfEmpty(0).Max();
                }
                else
                {
                    continue;
                }
                if (modified > lastUpdated)
                {
                    changed.Add(new JObject { ["contextId"] = contextId, ["name"] = name, ["modifiedTick"] = modified });
                }
            }
            return Ok(changed);
        }

        /// <summary>
        /// POST attachments, multipart: the AttachmentRequestData JSON part and the file part. The
        /// answer's path and thumbnail are this server's download link for the file.
        /// </summary>
        private async Task<(int, JToken)> PostAttachment(HttpContext ctx, Account caller)
        {
            if (!MediaTypeHeaderValue.TryParse(ctx.Request.ContentType, out MediaTypeHeaderValue contentType) || !contentType.Boundary.HasValue)
            {
                return Error(400, ErrorCodes.InvalidModel, "A multipart body is expected.");
            }
            string json = null;
            byte[] file = null;
            string fileType = null;
            string fileName = null;
            var reader = new MultipartReader(HeaderUtilities.RemoveQuotes(contentType.Boundary).Value, ctx.Request.Body);
            for (MultipartSection section = await reader.ReadNextSectionAsync(); section != null; section = await reader.ReadNextSectionAsync())
            {
                using (var buffer = new MemoryStream())
                {
                    await section.Body.CopyToAsync(buffer);
                    ContentDispositionHeaderValue disposition = section.GetContentDispositionHeader();
                    if (disposition != null && (disposition.FileName.HasValue || disposition.FileNameStar.HasValue))
                    {
                        file = buffer.ToArray();
                        fileType = section.ContentType;
                        fileName = HeaderUtilities.RemoveQuotes(disposition.FileName.HasValue ? disposition.FileName : disposition.FileNameStar).Value;
                    }
                    else
                    {
                        json = Encoding.UTF8.GetString(buffer.ToArray());
                    }
                }
            }
            if (file == null || !(Parse(json) is JObject data))
            {
                return Error(400, ErrorCodes.NoFileInAttachment, "The attachment needs its JSON part and its file.");
            }
            lock (mStore)
            {
                Entry entry = mStore.Create("attachments", data, caller.Id);
                if (entry == null)
                {
                    return Error(400, ErrorCodes.DuplicateAttachment, "An attachment with this id exists already.");
                }
                string id = ResourceStore.GetString(entry.Data, "id");
                string link = BaseUrl(ctx) + "attachments/files/" + id;
                ResourceStore.Set(entry.Data, "path", link);
                ResourceStore.Set(entry.Data, "thumbnail", link);
                ResourceStore.Set(entry.Data, "linkExpiryTicks", DateTime.MaxValue.Ticks);
                ResourceStore.Set(entry.Data, "fileName", fileName);
                mFiles[id] = (file, string.IsNullOrEmpty(fileType) ? "application/octet-stream" : fileType);
                return Ok(entry);
            }
        }

        /// <summary>
        /// GET attachments/files/{id}: the file of a stored attachment (the link needs no token).
        /// </summary>
        private async Task AttachmentFile(HttpContext ctx, string id)
        {
            (byte[] Content, string Type) file;
            lock (mStore)
            {
                Entry entry = mStore.Find("attachments", id);
                if (entry == null || ResourceStore.Matches(entry.Data, "isDeleted", "True") || !mFiles.TryGetValue(id, out file))
                {
                    file = (null, null);
                }
            }
            if (file.Content == null)
            {
                await Write(ctx, Error(404, ErrorCodes.InvalidResource, "No file for attachment " + id));
                return;
            }
            ctx.Response.ContentType = file.Type;
            await ctx.Response.Body.WriteAsync(file.Content, 0, file.Content.Length);
        }

        private static void SetDefaults(string path, JObject data)
        {
            if (Defaults.TryGetValue(path, out JObject defaults))
            {
                foreach (JProperty field in defaults.Properties().Where(f => ResourceStore.GetString(data, f.Name) == null))
                {
                    ResourceStore.Set(data, field.Name, field.Value);
                }
            }
        }

        /// <summary>
        /// An order as the client reads it: with its attachments (the files stored with the order's
        /// id as objectId, e.g. the supplier's delivery notes) as OrderAttachmentResponse.
        /// </summary>
        private JToken WithAttachments(string path, Entry entry)
        {
            JObject data = (JObject)entry.Data.DeepClone();
            if (path == "feedmanagement/orders")
            {
                string id = ResourceStore.GetString(entry.Data, "id");
                data["attachments"] = new JArray(mStore.All("attachments")
                    .Where(e => ResourceStore.Matches(e.Data, "objectId", id) && !ResourceStore.Matches(e.Data, "isDeleted", "True") && mFiles.ContainsKey(ResourceStore.GetString(e.Data, "id")))
                    .OrderBy(e => e.Tick)
                    .Select(e => new JObject
                    {
                        ["caption"] = e.Data.GetValue("caption", StringComparison.OrdinalIgnoreCase),
                        ["fileName"] = ResourceStore.GetString(e.Data, "fileName"),
                        ["type"] = mFiles[ResourceStore.GetString(e.Data, "id")].Type,
                        ["size"] = mFiles[ResourceStore.GetString(e.Data, "id")].Content.Length.ToString(CultureInfo.InvariantCulture),
                        ["url"] = ResourceStore.GetString(e.Data, "path"),
                        ["expiryTicks"] = e.Data.GetValue("linkExpiryTicks", StringComparison.OrdinalIgnoreCase)
                    }));
            }
            return data;
        }

        /// <summary>
        /// A new order takes the supplier's link to the feed-management system and its customer
        /// numbers from the farm's feed supplier record.
        /// </summary>
        private void JoinSupplier(Entry order)
        {
            Entry supplier = mStore.Find("masterdata/feedsuppliers", ResourceStore.GetString(order.Data, "feedSupplierId"));
            foreach (string field in new[] { "fmSupplierId", "customerNumber", "cooperativeNumber" })
            {
                if (supplier != null && ResourceStore.GetString(order.Data, field) == null && ResourceStore.GetString(supplier.Data, field) != null)
                {
                    ResourceStore.Set(order.Data, field, supplier.Data.GetValue(field, StringComparison.OrdinalIgnoreCase));
                }
            }
        }

        private void SetOrderStatus(Entry order, int status)
        {
            ResourceStore.Set(order.Data, "status", status);
            Entry farm = mStore.Find("farms", ResourceStore.GetString(order.Data, "farmId"));
            if (farm != null)
            {
                ResourceStore.Set(order.Data, "farmName", farm.Data.GetValue("name", StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// GET reports/assessments/details?token=&amp;assessmentId=...: a one-page PDF of the
        /// assessment and its answers, for the one-time token of reports/token.
        /// </summary>
        private async Task Report(HttpContext ctx, Dictionary<string, string> query)
        {
            var lines = new List<string>();
            (int, JToken)? error = null;
            query.TryGetValue("token", out string token);
            query.TryGetValue("assessmentId", out string assessmentId);
            lock (mStore)
            {
                Entry assessment = mStore.Find("assessments", assessmentId);
                if (mAccounts.UseOneTimeToken(token, "report") == null)
                {
                    error = Error(400, ErrorCodes.InvalidToken, "The report token is invalid or used.");
                }
                else if (assessment == null)
                {
                    error = Error(404, ErrorCodes.InvalidResource, "No assessment with id " + assessmentId);
                }
                else
                {
                    lines.Add("Assessment report: " + ResourceStore.GetString(assessment.Data, "name"));
                    if (long.TryParse(ResourceStore.GetString(assessment.Data, "activityTick"), out long activityTick) && activityTick > 0)
                    {
                        lines.Add("Date: " + new DateTime(activityTick).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                    }
                    lines.Add("Samples: " + ResourceStore.GetString(assessment.Data, "sampleCount"));
                    lines.Add("Comment: " + ResourceStore.GetString(assessment.Data, "comment"));
                    foreach (Entry answer in mStore.All("assessments/answers")
                        .Where(e => ResourceStore.Matches(e.Data, "assessmentId", assessmentId) && !ResourceStore.Matches(e.Data, "isDeleted", "True"))
                        .OrderBy(e => e.Tick))
                    {
                        lines.Add("Question " + ResourceStore.GetString(answer.Data, "questionId") + ": "
                            + ResourceStore.GetString(answer.Data, "selectionValue") + " " + ResourceStore.GetString(answer.Data, "notes"));
                    }
                }
            }
            if (error != null)
            {
                await Write(ctx, error.Value);
                return;
            }
            byte[] pdf = Pdf(lines);
            ctx.Response.ContentType = "application/pdf";
            await ctx.Response.Body.WriteAsync(pdf, 0, pdf.Length);
        }

        /// <summary>
        /// A plain one-page PDF with one text line per entry (Helvetica, ASCII).
        /// </summary>
        private static byte[] Pdf(List<string> lines)
        {
            var text = new StringBuilder("BT /F1 11 Tf 50 800 Td 14 TL\n");
            foreach (string line in lines.Take(55))
            {
                var escaped = new StringBuilder();
                foreach (char c in line)
                {
                    escaped.Append(c == '(' || c == ')' || c == '\\' ? "\\" + c : c < 32 || c > 126 ? "?" : c.ToString());
                }
                text.Append('(').Append(escaped).Append(") Tj T*\n");
            }
            text.Append("ET");
            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                "<< /Length " + text.Length + " >>\nstream\n" + text + "\nendstream"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets)
            {
                pdf.Append(offset.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
            }
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }
    }
}
