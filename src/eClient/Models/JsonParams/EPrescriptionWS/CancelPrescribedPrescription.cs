/*
 * Groups the values of a prescription cancellation request: provider, physician, contract and
 * insurance codes, series, number, date and reason. An unset PrescriptionDate stays
 * DateTime.MinValue.
 */
using System;

namespace eClient.Models.JsonParams.EPrescriptionWS
{
	public class CancelPrescribedPrescription
	{
		public string ProviderCode { get; set; }
		public string PhysicianStencilNo { get; set; }
		public string ContractNo { get; set; }
		public string ContractType { get; set; }
		public string InsuranceHouseCode { get; set; }
		public string Series { get; set; }
		public string No { get; set; }
		public DateTime PrescriptionDate { get; set; }
		public string CancellationReason { get; set; }
	}
}
