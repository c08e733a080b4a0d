/*
 * Groups the form type, provider code, physician stencil number, Cid and RefID for a treatment
 * form confirmation.
 */
namespace eClient.Models.JsonParams.SiuiTreatmentFormWS
{
	public class ConfirmTreatmentForm
	{
		public string FormType { get; set; }
		public string ProviderCode { get; set; }
		public string PhysicianStencilNo { get; set; }
		public string Cid { get; set; }
		public string RefID { get; set; }
	}
}
