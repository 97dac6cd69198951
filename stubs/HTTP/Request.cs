// Replacement for UniWeb's HTTP.Request: method, url, headers, body, timeout; the outcome (response or exception) once done.
using System;
using System.Text;

namespace HTTP
{
    public class Request
    {
        public string method;
        public Uri uri;
        public Headers headers = new Headers();
        public float timeout;
        public Exception exception;
        public Response response;
        public bool isDone;

        public Request(string method, string url)
        {
            this.method = method;
            uri = new Uri(url);
        }

        public byte[] Bytes { get; set; }

        public string Text
        {
            get { return Bytes == null ? null : Encoding.UTF8.GetString(Bytes); }
            set { Bytes = value == null ? null : Encoding.UTF8.GetBytes(value); }
        }
    }
}
