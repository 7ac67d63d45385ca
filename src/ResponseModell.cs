/*
 * Wraps an API reply in a message, a status flag and a payload. A new instance has an empty
 * message, Status false and Data null.
 */
using System.Net.Http;
using System.Web.Http.Filters;

namespace TALVITIX
{
    /// <summary>
    /// Clase para responses del api
    /// </summary>
    public class ResponseModell
    {
        public string Message { get; set; }
        public bool Status { get; set; }
        public object Data { get; set; }
        public ResponseModell()
        {
            Message = string.Empty;
            Status = false;
            Data = null;
        }

    }
}
