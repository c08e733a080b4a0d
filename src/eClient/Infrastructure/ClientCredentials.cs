/*
 * Username and password pair that the distributer hub returns for SIUI token requests.
 */
namespace eClient.Infrastructure
{
    public class ClientCredentials
    { 
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
