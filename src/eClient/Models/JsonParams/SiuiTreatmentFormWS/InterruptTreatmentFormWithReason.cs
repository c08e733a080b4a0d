/*
 * Groups form type, provider code, physician stencil number, Cid, RefID and an interruption
 * reason, all as settable strings.
 */
namespace eClient.Models.JsonParams.SiuiTreatmentFormWS
{
	public class InterruptTreatmentFormWithReason
	{
		public string FormType { get; set; }
		public string ProviderCode { get; set; }
		public string PhysicianStencilNo { get; set; }
		public string Cid { get; set; }
		public string RefID { get; set; }
		public string InterruptReason { get; set; }
	}
}
