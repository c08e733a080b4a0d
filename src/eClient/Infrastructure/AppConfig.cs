/*
 * Holds app settings as plain settable properties: service endpoint addresses, a distributer
 * address with two delay values, an attempt count, a close timeout and a testing flag. Unset ints
 * default to 0 and unset strings to null.
 */
namespace eClient.Infrastructure
{
	public class AppConfig
	{
		public string DistributerUrl { get; set; }
		public string UrlSiuiValidateWS { get; set; }
		public string UrlSiuiOCSPValidator { get; set; }
		public string UrlSiuiInsuredWS { get; set; }
		public string UrlEPrescriptionWS { get; set; }
		public string UrlSiuiWS { get; set; }
		public string UrlSiuiTreatmentFormWS { get; set; }
		public string UrlSiuiEInvoiceWS { get; set; }
		public string UrlDesStoreClinicalDocument { get; set; }
		public int DistributerDelayConnect { get; set; }
		public int DistributerDelayContracts { get; set; }
		public int AttempsNumber { get; set; }
		public int CloseTimeout { get; set; }
		public bool Testing { get; set; }
		public string EasyProcessSiuiEndPoint { get; set; }
	}
}
