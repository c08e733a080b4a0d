namespace AppUIPNS.Data
{
    public partial class MyPolicies
    {
        // CNP of the insured person, read from session.
        public string CnpForPNS;
        // Marker the insurance service puts in its reply when it is down.
        string strResponse = "Service unavailable";
    }
}
