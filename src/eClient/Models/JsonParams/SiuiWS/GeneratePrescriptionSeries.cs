/*
 * Groups category, org unit, UIC and sub-unit codes with a ValidFrom date, an IsOnline flag and a
 * Quantity. Unset values default to null, DateTime.MinValue, false and 0.
 */
using System;

namespace eClient.Models.JsonParams.SiuiWS
{
	public class GeneratePrescriptionSeries
	{
		public string CategoryCode { get; set; }
		public string OrgUnitCode { get; set; }
		public string UIC { get; set; }
		public string SubUnitCode { get; set; }
		public DateTime ValidFrom { get; set; }
		public bool IsOnline { get; set; }
		public int Quantity { get; set; }
	}
}
