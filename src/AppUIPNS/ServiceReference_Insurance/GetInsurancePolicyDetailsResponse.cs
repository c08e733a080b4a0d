namespace AppUIPNS.ServiceReference_Insurance
{
    /// <summary>
    /// Reply of the insurance service's GetInsurancePolicyDetails: the policies as an XML string.
    /// </summary>
    public class GetInsurancePolicyDetailsResponse
    {
        public string GetInsurancePolicyDetailsReturn { get; set; }
    }
}
