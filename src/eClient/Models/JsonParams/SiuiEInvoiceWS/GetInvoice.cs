/*
 * Groups the serial code, serial number and provider fiscal code that identify one invoice.
 */
namespace eClient.Models.JsonParams.SiuiEInvoiceWS
{
	public class GetInvoice
	{
		public string SerialCode { get; set; }
		public string SerialNumber { get; set; }
		public string ProviderFiscalCode { get; set; }
	}
}
