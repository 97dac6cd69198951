/*
 * Runs WWW requests as coroutines on this singleton and passes the HTTP status code and response
 * body to a callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolvoVik.Utilities;

public class HttpManager : Singleton<HttpManager>
{
    public void SendRequest(WWW request, System.Action<int, string> callback)
    {
        StartCoroutine(HandleWWW(request, callback));
    }

    IEnumerator HandleWWW(WWW request, System.Action<int, string> callback)
    {
        do
        {
            // Waits until the request finishes. Without a STATUS header the callback gets 0 and an
            // empty body.
            yield return request;
            if (request.responseHeaders.ContainsKey("STATUS"))
            {
                int responseCode = ParseResponseCode(request.responseHeaders["STATUS"]);
                callback(responseCode, request.text);
            }
            else
            {
                callback(0, string.Empty);
            }
        } while (!request.isDone);
    }

    /// <summary>
    /// Takes the second space-separated field, so "HTTP/1.1 200 OK" gives 200. A malformed line is
    /// logged and gives 0.
    /// </summary>
    static int ParseResponseCode(string statusLine)
    {
        int responseCode = 0;
        string[] components = statusLine.Split(' ');
        if (components.Length < 2)
        {
            Debug.LogError("invalid response status: " + statusLine);
        }
        else if (!int.TryParse(components[1], out responseCode))
        {
            Debug.LogError("invalid response code: " + components[1]);
        }
        return responseCode;
    }
}
