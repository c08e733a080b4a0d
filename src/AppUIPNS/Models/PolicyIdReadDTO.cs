namespace AppUIPNS.Models
{
    /// <summary>
    /// Reply of the HAS service's getHASpolicyIdsByForeignId.
    /// </summary>
    public class PolicyIdReadDTO
    {
        public string statusCode { get; set; }
        public string stringListData { get; set; }
    }
}
