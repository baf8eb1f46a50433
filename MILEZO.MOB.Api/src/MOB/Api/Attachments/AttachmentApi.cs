/*
 * Client for the "attachments" endpoint with five operations, each wrapped by the base class's
 * Execute helpers: filtered listing, lookup by id, upload, delete and file download. Upload builds
 * a multipart body from a JSON metadata part and the caller's file stream. Download works
 * differently from the other calls: it takes an absolute URL, points the HttpConfig at that URL's
 * host and returns the response content unread.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MOB.Common.Http;
using MOB.Common.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace MILEZO.MOB.Api.Attachments
{
	public class AttachmentApi : BaseMilezoApi
	{
		public override string ReqUri => "attachments";

		public AttachmentApi(IHttpService httpService, global::MOB.Common.Api.IApiAuthService authService)
		  : base(httpService, authService)
		{
		}

		/// <summary>
		/// Turns the filter object into a query dictionary with ToDict, then lets the base class
		/// run the list request.
		/// </summary>
		public Task<ApiEventArgs<ResponseDataContainer<AttachmentResponseData>>> Get(AttachmentGetObjsParam reqParam, HttpConfig config, System.Threading.CancellationToken ct) => base.ExecuteGetList<AttachmentResponseData>(reqParam.ToDict(), config, ct);

		public async Task<ApiEventArgs<AttachmentResponseData>> GetById(string id, HttpConfig config, System.Threading.CancellationToken ct) => await base.ExecuteGetById<AttachmentResponseData>(id, config, ct);

		/// <summary>
		/// Returns the raw HttpContent, so the caller reads the file bytes itself.
		/// </summary>
		public async Task<ApiEventArgs<HttpContent>> GetFile(string webPath, HttpConfig config, System.Threading.CancellationToken ct)
		{
			ApiEventArgs<HttpContent> result = await base.Execute<HttpContent>(config, ct, async () =>
			{
				// The Uri constructor throws for a relative path, so webPath must be an absolute
				// URL.
				var uri = new Uri(webPath);
				config.ServerUrl = $"{uri.Scheme}://{uri.Host}:{uri.Port}";
				config.DisposedHttpContentManually = false;
				return await mHttpService.GetAsync(uri.PathAndQuery, null, ct, config);
			}, httpResponse =>
			{
				return System.Threading.Tasks.Task.FromResult(httpResponse.Content);
			});
			return result;
		}

		/// <summary>
		/// Sends the metadata as the first part of the body and the file as the second part, and
		/// returns the attachment record parsed from the reply.
		/// </summary>
		public async Task<ApiEventArgs<AttachmentResponseData>> Post(StreamContent fileContent, string fileName, AttachmentRequestData data, HttpConfig config, System.Threading.CancellationToken ct)
		{
			ApiEventArgs<AttachmentResponseData> result = await base.Execute(config, ct, async () =>
			{
				// Disposing the multipart content also disposes the parts added to it, including
				// the caller's fileContent, so that stream cannot be reused after this call.
				using (MultipartFormDataContent content = new MultipartFormDataContent())
				{
					string json = JsonHelper.Serialize(data, DEBUG);
					content.Add(new StringContent(json));
					// The file part uses fileName both as the form field name and as the file
					// name; the JSON part has no name.
					content.Add(fileContent, fileName, fileName);

					return await mHttpService.PostAsync(ReqUri, content, ct, config);
				}
			}, httpResponse =>
			{
				return httpResponse.Content.ReadAs<AttachmentResponseData>(ct);
			});
			return result;
		}

		/// <summary>
		/// Passes the id and delete parameters to the base class's delete request and returns the
		/// reply as text.
		/// </summary>
		public async Task<ApiEventArgs<string>> Delete(string id, MILEZO.MOB.Api.Param.DeleteParam reqParam, HttpConfig config, System.Threading.CancellationToken ct) => await base.ExecuteDelete(id, reqParam, config, ct);
	}
}
