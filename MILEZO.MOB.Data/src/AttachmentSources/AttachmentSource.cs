/*
 * Carries one nullable numeric code for where an attachment comes from; TypeProperty reads and
 * writes it.
 */
using System;
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.AttachmentSources
{
	public class AttachmentSource
	{
		public int? Type { get; set; }
	}
}
