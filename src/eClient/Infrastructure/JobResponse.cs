/*
 * Outcome of one job, sent back to the hub through WorkCompleted.
 */
namespace eClient.Infrastructure
{
    public class JobResponse
    {
        public bool Success { get; set; }
        public string Error { get; set; }
        public string Response { get; set; }
        public string TokenInfo { get; set; }
    }
}
