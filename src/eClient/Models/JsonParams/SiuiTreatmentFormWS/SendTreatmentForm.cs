/*
 * Groups a form type, provider code and Cid as settable strings.
 */
namespace eClient.Models.JsonParams.SiuiTreatmentFormWS
{
	public class SendTreatmentForm
	{
		public string FormType { get; set; }
		public string ProviderCode { get; set; }
		public string Cid { get; set; }
	}
}
