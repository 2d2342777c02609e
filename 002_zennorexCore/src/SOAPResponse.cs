/*
 * Holds a status, a code and a text for a SOAP reply; Status takes one of two values.
 */
namespace zennorex.Core
{
    public class SoapResponse
    {
        public enum StatusResponseStatus
        {
            S, E
        }
        public StatusResponseStatus Status { get; set; }
        public string Code { get; set; }
        public string Text { get; set; }
    }
}
