/*
 * Groups the values that identify one prescription: provider, physician, contract and insurance
 * codes, series, number and date. An unset date stays DateTime.MinValue.
 */
using System;

namespace eClient.Models.JsonParams.EPrescriptionWS
{
	public class GetPrescribedPrescription
	{
		public string ProviderCode { get; set; }
		public string PhysicianStencilNo { get; set; }
		public string ContractNo { get; set; }
		public string ContractType { get; set; }
		public string InsuranceHouseCode { get; set; }
		public string Series { get; set; }
		public string No { get; set; }
		public DateTime PrescriptionDate { get; set; }
	}
}
