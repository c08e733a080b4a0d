/*
 * Holds one request's ID, type, text, status, remaining execution time and error text. Each
 * DisplayName attribute gives the Romanian caption that components reading DisplayName show in
 * place of the property name.
 */
using System.ComponentModel;

namespace EasyProcessSIUI
{
    public class RequestInfo
    {
        [DisplayName("ID cerere")]
        public string RequestID { get; set; }

        [DisplayName("Tip cerere")]
        public string RequestType { get; set; }

        [DisplayName("Text cerere")]
        public string RequestText { get; set; }

        [DisplayName("Status cerere")]
        public RequestInfoStatus Status { get; set; }

        [DisplayName("Timp executie")]
        public int ExecutionTimeLeft { get; set; }

        [DisplayName("Eroare")]
        public string ErrorText { get; set; }
    }
}
