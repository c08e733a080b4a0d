/*
 * Groups an invoice's serial code and number, the provider fiscal code, and a cancellation date
 * and reason.
 */
using System;

namespace eClient.Models.JsonParams.SiuiEInvoiceWS
{
	public class CancelInvoice
	{
		public String SerialCode { set; get; }
		public String SerialNumber { set; get; }
		public String ProviderFiscalCode { set; get; }
		public DateTime CancellationDate { set; get; }
		public String CancellationReason { set; get; }
	}
}
