// Replacement for UniWeb's HTTP.UniWeb: sends a Request through HttpClient; the callback runs on the main thread in the next frame.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace HTTP
{
    public class UniWeb
    {
        public static readonly UniWeb Instance = new UniWeb();

        private static readonly HttpClient _client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        private static readonly TimeSpan _defaultTimeout = TimeSpan.FromSeconds(100);

        private class Pending
        {
            public Request request;
            public Task<Response> task;
            public Action<Response> callback;
        }

        private readonly List<Pending> _pending = new List<Pending>();

        private UniWeb()
        {
            PlayerLoop.Tick += OnTick;
            PlayerLoop.Resetting += () => _pending.Clear();
        }

        public void Send(Request request, Action<Response> callback)
        {
            request.isDone = false;
            request.exception = null;
            request.response = null;
            _pending.Add(new Pending { request = request, task = SendAsync(request), callback = callback });
        }

        // Network time counts as no simulated time: each frame waits for the requests sent before it
        // (each bounded by its timeout) and hands their outcome to the callbacks in the order sent.
        private void OnTick()
        {
            if (_pending.Count == 0)
            {
                return;
            }
            var ready = new List<Pending>(_pending);
            _pending.Clear();
            foreach (var pending in ready)
            {
                try
                {
                    pending.request.response = pending.task.GetAwaiter().GetResult();
                }
                catch (Exception e)
                {
                    pending.request.exception = e;
                }
                pending.request.isDone = true;
                try
                {
                    if (pending.callback != null)
                    {
                        pending.callback(pending.request.response);
                    }
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        private static async Task<Response> SendAsync(Request request)
        {
            var timeout = request.timeout > 0f ? TimeSpan.FromSeconds(request.timeout) : _defaultTimeout;
            using (var cancel = new CancellationTokenSource(timeout))
            using (var message = new HttpRequestMessage(new HttpMethod(request.method), request.uri))
            {
                var body = request.Bytes;
                if (body != null && (body.Length > 0 || (request.method != "GET" && request.method != "HEAD")))
                {
                    message.Content = new ByteArrayContent(body);
                }
                foreach (var header in request.headers.All)
                {
                    if (header.Value == null || message.Headers.TryAddWithoutValidation(header.Key, header.Value))
                    {
                        continue;
                    }
                    if (message.Content != null)
                    {
                        message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }
                try
                {
                    using (var answer = await _client.SendAsync(message, cancel.Token).ConfigureAwait(false))
                    {
                        var response = new Response();
                        response.status = (int)answer.StatusCode;
                        response.message = answer.ReasonPhrase;
                        foreach (var header in answer.Headers)
                        {
                            response.headers.Add(header.Key, string.Join(", ", header.Value));
                        }
                        foreach (var header in answer.Content.Headers)
                        {
                            response.headers.Add(header.Key, string.Join(", ", header.Value));
                        }
                        response.Bytes = await answer.Content.ReadAsByteArrayAsync(cancel.Token).ConfigureAwait(false);
                        return response;
                    }
                }
                catch (OperationCanceledException)
                {
                    throw new TimeoutException("Request timed out after " + timeout.TotalSeconds + " s: " + request.uri);
                }
            }
        }
    }
}
