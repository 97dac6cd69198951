/*
 * Fetches assignments from an HTTP endpoint and posts back the IDs of handled ones, reporting each
 * outcome to a callback as a status string that is "OK" or starts with "Failed:". Init stores the
 * base URL in a static field that both requests read, so it must run first. GetAssignment hands
 * the callback the parsed list, or null on failure. MarkAssignments derives its endpoint from the
 * same base URL. With no Init, EndsWith throws on the null URL and the outer catch reports
 * "Failed:".
 */
using System;
using System.Collections.Generic;
using HTTP;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Debug = UnityEngine.Debug;

namespace PELTARO
{
    public class AssignmentService
    {
        /// <summary>
        /// Base endpoint shared by both requests; stays null until Init runs.
        /// </summary>
        private static string _url;
        public class AssignmentInfo
        {
            public string AssignmentID;
            public string Content;
            public Int64 Timestamp;
        };

        public static void Init(string url = "https://redeemservice.example/redeem/assignment") {
            _url = url;
        }
        public static void GetAssignment(Action<string, List<AssignmentInfo>> callback)
        {
            try {
                string uri = String.Empty;
                PELTAROHttpRequest.MakePELTARORequest("GetAssignment", "GET", _url, uri, null, 30f, delegate (string result, Response response) {
                    try {
                        // The body must be a JSON array of objects. A missing AssignmentID or
                        // Content becomes a null string, but a missing or non-numeric Timestamp
                        // throws, and the catch then reports null rather than a partial list.
                        JArray ja = JArray.Parse(response.Text);
                        List<AssignmentInfo> retVal = new List<AssignmentInfo>();
                        foreach (JObject jo in ja) {
                            AssignmentInfo assItem = new AssignmentInfo();
                            assItem.AssignmentID = (String)jo["AssignmentID"];
                            assItem.Content = (String)jo["Content"];
                            assItem.Timestamp = (Int64)jo["Timestamp"];
                            retVal.Add(assItem);
                        }

                        if (callback != null)
                        {
                            callback("OK", retVal);
                        }
                    } catch (Exception e) {
                       if (callback != null)
                       {
                           callback("Failed:" + e.Message, null);
                       }
                       }
                });
            } catch (Exception e) {
                // Exceptions raised before the request is issued are wrapped in JSON-shaped text
                // with errorCode ClientException; the message is inserted without escaping.
                String response = "{\"responseStatus\":{\"errorCode\":\"ClientException\",\"message\":\"" + e.Message + "\"}}";
                if (callback != null) {
                    callback("Failed:" + response, null);
                }
            }
        }

        public static void MarkAssignments(List<String> aids, Action<string> callback) {
            try {
                String reqBodyString = JsonConvert.SerializeObject(aids);
                JObject req = new JObject();
                // Body shape is an object holding the list, e.g. ["a","b"] is sent as
                // {"ids":["a","b"]}.
                req.Add("ids", JToken.FromObject(aids));
                Debug.Log("MarkAssignments:" + req.ToString());
                // Adds a slash only when the base lacks one, so both ".../assignment" and
                // ".../assignment/" become ".../assignment/process".
                PELTAROHttpRequest.MakePELTARORequest("MarkAssignment", "POST", _url.EndsWith("/") ? _url + "process":_url + "/process", req.ToString(), null, 30f, delegate (string result, Response response) {
                    try {
                        // Only status 200 counts as success; any other status returns the response
                        // text after "Failed:".
                        if (response.status == 200) {
                            if (callback != null) {
                                callback("OK");
                            }
                        } else {
                            if (callback != null) {
                                callback("Failed:" + response.Text);
                            }
                        }
                    } catch (Exception e) {
                        if (callback != null) {
                            callback("Failed:" + e.Message);
                        }
                    }
                });
            } catch (Exception e) {
                if (callback != null) {
                    callback("Failed:" + e.Message);
                }
            }
        }
    }
}
