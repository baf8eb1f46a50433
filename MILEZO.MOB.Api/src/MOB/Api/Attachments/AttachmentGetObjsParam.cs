/*
 * Adds farm and object filters to the generic list parameters, and extends cloning so that the
 * copies keep both filters.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Attachments
{
	public class AttachmentGetObjsParam : MILEZO.MOB.Api.Param.GetObjsParam
	{
		/// <summary>
		/// Sent as query parameter "farmId"; the property names differ from the query names.
		/// </summary>
		[HttpQueryParam("farmId")]
		public string FarmId { get; set; }

		[HttpQueryParam("objectId")]
		public string Objectid { get; set; }

		/// <summary>
		/// Makes the new object of this derived type, so that FillParam can copy the
		/// attachment-specific fields into it as well.
		/// </summary>
		public override MILEZO.MOB.Api.Param.QueryParam Clone()
		{
			AttachmentGetObjsParam newObj = new AttachmentGetObjsParam();
			this.FillParam(newObj);
			return newObj;
		}

		/// <summary>
		/// Copies the base fields first; the type check skips the two filters when the target is
		/// only a base parameter object.
		/// </summary>
		protected override void FillParam(MILEZO.MOB.Api.Param.QueryParam obj)
		{
			base.FillParam(obj);

			AttachmentGetObjsParam attachmentGetObjsParam = obj as AttachmentGetObjsParam;
			if (attachmentGetObjsParam != null)
			{
				attachmentGetObjsParam.FarmId = this.FarmId;
				attachmentGetObjsParam.Objectid = this.Objectid;
			}
		}
	}
}
