// Replacement for UniWeb's HTTP.Response: status code, headers and body of an answered request.
using System.Text;

namespace HTTP
{
    public class Response
    {
        public int status;
        public string message;
        public Headers headers = new Headers();
        public byte[] Bytes;

        public string Text
        {
            get { return Bytes == null ? null : Encoding.UTF8.GetString(Bytes); }
        }
    }
}
