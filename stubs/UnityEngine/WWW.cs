// Stand-in for Unity's WWW: a real HTTP GET through HttpClient; a coroutine that yields it resumes once the answer is in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    // Never done in the frame that made it (as in Unity); yielding it waits (real time, up to 30 s) for the answer, so the
    // simulated clock does not run ahead of the network.
    public class WWW : CustomYieldInstruction
    {
        private static readonly HttpClient client = new HttpClient();
        private static readonly TimeSpan timeout = TimeSpan.FromSeconds(30);

        private readonly Task<Answer> request;
        private readonly int startFrame;
        private Answer answer;

        private sealed class Answer
        {
            public byte[] bytes = new byte[0];
            public string error;
            public Dictionary<string, string> headers = new Dictionary<string, string>();
        }

        public WWW(string url)
        {
            this.url = url;
            startFrame = Time.frameCount;
            request = Task.Run(() => Fetch(url));
        }

        public string url { get; private set; }

        public bool isDone
        {
            get
            {
                if (answer == null && request.IsCompleted && Time.frameCount > startFrame)
                {
                    answer = request.Result;
                }
                return answer != null;
            }
        }

        /// <summary>
        /// Blocks the calling thread until the answer arrives or the timeout passes, then always
        /// returns false, so a coroutine resumes on its next check; in Unity, keepWaiting instead
        /// returns true on each frame until the download finishes, without blocking.
        /// </summary>
        public override bool keepWaiting
        {
            get
            {
                if (answer == null)
                {
                    answer = request.Wait(timeout) ? request.Result : new Answer { error = "Request timeout" };
                }
                return false;
            }
        }

        public byte[] bytes
        {
            get { return isDone ? answer.bytes : new byte[0]; }
        }

        public string text
        {
            get { return isDone ? Encoding.UTF8.GetString(answer.bytes) : ""; }
        }

        public string error
        {
            get { return isDone ? answer.error : null; }
        }

        // Header names upper-cased as Unity does; "STATUS" holds the status line.
        public Dictionary<string, string> responseHeaders
        {
            get { return isDone ? answer.headers : new Dictionary<string, string>(); }
        }

        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }

        private static async Task<Answer> Fetch(string url)
        {
            var result = new Answer();
            try
            {
                using (HttpResponseMessage response = await client.GetAsync(url))
                {
                    result.bytes = await response.Content.ReadAsByteArrayAsync();
                    int code = (int)response.StatusCode;
                    result.headers["STATUS"] = "HTTP/" + response.Version.ToString(2) + " " + code + " " + response.ReasonPhrase;
                    foreach (KeyValuePair<string, IEnumerable<string>> h in response.Headers.Concat(response.Content.Headers))
                    {
                        result.headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                    }
                    if (code >= 400)
                    {
                        result.error = code + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is InvalidOperationException || e is UriFormatException)
            {
                result.error = e.Message;
                result.headers.Clear();
            }
            return result;
        }
    }
}
