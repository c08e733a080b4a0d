namespace AppUIPNS.BAL
{
    /// <summary>
    /// Log category of the insurance policy pages.
    /// </summary>
    public class InsuranceData
    {
    }
}
