/*
 * Wraps an HTTP client's Request and Send calls to build, send and track requests, optionally
 * adding a fixed set of service headers. Every public entry point funnels into _RequestInternal.
 * It creates the request, sets the headers and body, and sends it with a timeout. It then reports
 * a status string and the response, or null on failure, to the caller's callback. When a request
 * name is given, the request is logged as Start, then Success, Timeout or Failed, and is kept
 * meanwhile in a static in-flight set mirrored to preferences as JSON. SendMissedLogInfo reports
 * each stored entry as Lost.
 */
using System;
using System.Collections.Generic;
using HTTP;
using Newtonsoft.Json;
using Debug = UnityEngine.Debug;

namespace PELTARO
{
    public class PELTAROHttpRequest
    {
        /// <summary>
        /// Holds named requests that have started but not finished. HttpRequestLogInfo does not
        /// override Equals or GetHashCode, so membership is by object reference, and two requests
        /// with the same name and URL are separate entries.
        /// </summary>
        private static HashSet<HttpRequestLogInfo> _MissedRequests = new HashSet<HttpRequestLogInfo> ();

        private class HttpRequestLogInfo
        {
            public string requestname;
            public string url;
            public DateTime datetime;
            public HttpRequestLogInfo(string _name, string _url)
            {
                requestname = _name;
                url = _url;
                // Records the local time at creation, which is just before the named request is
                // built and sent.
                datetime = DateTime.Now;
            }
        }

        public PELTAROHttpRequest ()
        {
        }

        private static void _WriteLogInfoToPrefs ()
        {
            // Rewrites the whole set on every add or remove, so the stored JSON mirrors the
            // in-memory set as of the last change.
            var tempjsonstr = JsonConvert.SerializeObject (_MissedRequests);

            PrefHelper.SetString ("HttpRequestLogInfo", tempjsonstr); 
        }

        public static void SendMissedLogInfo ()
        {
            try {
                // Defaults to an empty JSON array, so with nothing stored the loop below has no
                // entries to report.
                string jsonstr = PrefHelper.GetString ("HttpRequestLogInfo", "[]");
                Debug.Log ("SendPELTAROHttpReqeustMissedLogInfo:" + jsonstr);
                HashSet<HttpRequestLogInfo> cachedloginfo = JsonConvert.DeserializeObject<HashSet<HttpRequestLogInfo>> (jsonstr);

                foreach (var info in cachedloginfo) {
                    AMDictionary extrainfo = new AMDictionary();

                    extrainfo.Add("Url", info.url);

                    Delegater.LogEventPlusExtra("PELTAROHttpReq", "Lost", info.requestname, 0, extrainfo);
                }
                
                // Clears the store only after every entry is reported. If parsing or reporting
                // throws, the empty catch swallows the exception and the stored list is left as it
                // was, including entries already reported.
                PrefHelper.SetString("HttpRequestLogInfo","[]");
            } catch (Exception) {
                
            }

        }

        private static void _AddLogInfo(HttpRequestLogInfo info){
            if (!_MissedRequests.Contains (info)) {
                _MissedRequests.Add (info);
            }

            _WriteLogInfoToPrefs ();
        }

        private static void _RemoveLogInfo(HttpRequestLogInfo info){
            if (_MissedRequests.Contains (info)) {
                _MissedRequests.Remove (info);
            }

            _WriteLogInfoToPrefs ();
        }

        private static void _AddPELTAROHeaders(Request request, Boolean isjsonrequest){
            if (request != null) {
                
                // Takes the header values from ServiceHelper and DeviceID as they are at the
                // moment the request is built.
                var headerinfo = ServiceHelper.GetHeaderInfo();

                request.headers.Add ("Accept", "application/json");

                // Sets the content type from the body kind: a string body is declared as JSON and
                // a byte array as an octet stream.
                if (isjsonrequest) {
                    request.headers.Add ("Content-Type", "application/json");
                }else{
                    request.headers.Add ("Content-Type", "application/octet-stream");
                }

                request.headers.Add ("UserId", headerinfo.userid);
                request.headers.Add ("Authorization", headerinfo.usertoken);

                request.headers.Add ("X-API-ID", headerinfo.apiid);
                request.headers.Add ("X-API-SIG", headerinfo.apisig);
                request.headers.Add ("TRACKINGID", headerinfo.trackingid);

                request.headers.Add ("DEVICEID", DeviceID.GetDeviceID());
            }
        }

        private static void _AddOtherHeaders(Request request, Dictionary<string,string> otherheader){
            if (request != null && otherheader!=null) {

                // Copies the keys to a list first. Each key then either overwrites an existing
                // header via Set or is appended via Add, so a caller can replace any header set
                // earlier.
                List<string> keylist = new List<string>(otherheader.Keys);

                foreach (var key in keylist) {
                    if (request.headers.Contains(key)) {
                        request.headers.Set (key, otherheader [key]);
                    }else{
                        request.headers.Add (key, otherheader [key]);
                    }
                }
            }
        }

        private static Request _CreateHttpRequest(bool iscisrequest, Boolean isstringbody, string method, string url, object body, Dictionary<string, string> otherheader = null)
        {
            Request request = new Request (method, url);

            // The two branches differ only in the content-type flag, which always equals
            // isstringbody. When iscisrequest is false, no service headers are added at all.
            if (iscisrequest && isstringbody) {
                _AddPELTAROHeaders (request,true);
            }else if(iscisrequest && !isstringbody){
                _AddPELTAROHeaders (request, false);
            }

            // Adds the caller's headers after the service headers, so the caller's values win on a
            // clash.
            _AddOtherHeaders (request, otherheader);

            // Casts the body according to isstringbody. A body of the wrong type throws
            // InvalidCastException, which _RequestInternal catches and reports as Failed.
            if (isstringbody) {
                request.Text = (string)body;
            } else {
                request.Bytes = (byte[])body;
            }

            return request;
        }

        private static void _SendRequest(Request req, float timeout, Action<Response> callback)
        {
            req.timeout = timeout;
            UniWeb.Instance.Send(req, (resp) =>
            {
                if (callback != null)
                {
                    callback(resp);
                }
            });
        }

        /// <summary>
        /// A null or empty requestname turns off all event logging and in-flight tracking for the
        /// call, but the callback is still invoked. The returned Request is null if building it
        /// throws.
        /// </summary>
        private static Request _RequestInternal (bool iscisrequest, Boolean isstringbody, string requestname, string method, string url, object body, Dictionary<string, string> otherheader, float timeout, Action<string, Response> callback)
        {
            Request request = null;
            HttpRequestLogInfo loginfo = null;
            if (!string.IsNullOrEmpty (requestname)) {
                 loginfo = new HttpRequestLogInfo (requestname, url);
            }

			try {
				request = PELTAROHttpRequest._CreateHttpRequest (iscisrequest, isstringbody, method, url, body, otherheader);

                if (loginfo != null) {

                    AMDictionary extrainfo = new AMDictionary ();

                    extrainfo.Add ("Url", url);

                    Delegater.LogEventPlusExtra ("PELTAROHttpReq", "Start", requestname, 0, extrainfo);

                    // Logs Start and stores the entry before sending, so an entry still stored
                    // later belongs to a request whose completion handler never ran.
                    _AddLogInfo (loginfo);
                }

                _SendRequest (request, timeout, (resp) => {

                    // Judges success only by request.exception being null. The response status
                    // code is not inspected here, so any received response is passed on with the
                    // result "OK".
                    if (request.exception == null) {
                        
                        if (loginfo != null) {
                            AMDictionary extrainfo = new AMDictionary ();
                            extrainfo.Add ("Url", url);
                            Delegater.LogEventPlusExtra ("PELTAROHttpReq", "Success", requestname, 0, extrainfo);

                            _RemoveLogInfo (loginfo);
                        }
						
						if(callback!=null)
							callback("OK",resp);

                    } else {

                        // A timeout is logged without an Error field. In both branches the entry
                        // is removed, and the callback still receives "Failed==>" plus the
                        // exception message and a null response.
                        if (request.exception is System.TimeoutException) {
                            if (loginfo != null) {
                                AMDictionary extrainfo = new AMDictionary ();
                                extrainfo.Add ("Url", url);
                                Delegater.LogEventPlusExtra ("PELTAROHttpReq", "Timeout", requestname, 0, extrainfo);

                                _RemoveLogInfo (loginfo);
                            }
                        } else {
                            
                            AMDictionary extrainfo = new AMDictionary ();

                            extrainfo.Add ("Error", request.exception.Message);
                            extrainfo.Add ("Url", url);

                            if (loginfo != null) {
                                Delegater.LogEventPlusExtra ("PELTAROHttpReq", "Failed", requestname, 0, extrainfo);
                                PELTAROHttpRequest._RemoveLogInfo (loginfo);
                            }
                        }

                        if(callback!=null)
                            callback("Failed==>"+request.exception.Message,null);

                    }

                });
			} catch (Exception e) {
				// Handles exceptions thrown while building or starting the send the same way as
				// the response handler, so callers see the same result strings from either path.
				if (e is TimeoutException) {
					if (loginfo != null) {
						AMDictionary extrainfo = new AMDictionary ();

						extrainfo.Add ("Url", url);

						Delegater.LogEventPlusExtra ("PELTAROHttpReq", "Timeout", requestname, 0, extrainfo);

						_RemoveLogInfo (loginfo);
					}
				} else {
					AMDictionary extrainfo = new AMDictionary ();

					extrainfo.Add ("Error", e.Message);
					extrainfo.Add ("Url", url);

					if (loginfo != null) {
						Delegater.LogEventPlusExtra ("PELTAROHttpReq", "Failed", requestname, 0, extrainfo);
						PELTAROHttpRequest._RemoveLogInfo (loginfo);
					}
				}

				if(callback!=null)
					callback("Failed==>"+e.Message,null);
			}

            return request;
        }

        /*
 * method : GET,POST,DELETE,PUT....
 * url: target url server
 * callbak: callback function after response recived
*/
        public static Request MakeNormalRequest (string requestname, string method, string url, string body, Dictionary<string, string> otherheader, float timeout, Action<string, Response> callback)
        {
			// Sends a plain request with a string body: no service headers are added, so only
			// otherheader is applied.
			return _RequestInternal (false,true, requestname, method, url, body, otherheader, timeout, (result, resp) => {
				if (callback != null) {
					callback (result, resp);
				}
			});
        }

        public static Request MakeNormalRequest (string requestname, string method, string url, byte[] body, Dictionary<string, string> otherheader, float timeout, Action<string, Response> callback)
        {
			// Sends a plain request with a byte-array body, with no service headers and only
			// otherheader applied.
			return _RequestInternal (false,false, requestname, method, url, body, otherheader, timeout, (result, resp) => {
				if (callback != null) {
					callback (result, resp);
				}
			});
        }


        public static Request MakePELTARORequest (string requestname, string method, string url, string body, Dictionary<string, string> otherheader, float timeout, Action<string, Response> callback)
        {
			// Adds the service headers with Content-Type application/json before the caller's
			// headers and sends the string body.
			return _RequestInternal (true,true, requestname, method, url, body, otherheader, timeout, (result, resp) => {
				if (callback != null) {
					callback (result, resp);
				}
			});
        }



        public static Request MakePELTARORequest (string requestname, string method, string url, byte[] body, Dictionary<string, string> otherheader, float timeout, Action<string, Response> callback)
        {
			// Adds the service headers with Content-Type application/octet-stream and sends the
			// byte-array body.
			return _RequestInternal (true,false, requestname, method, url, body, otherheader, timeout, (result, resp) => {
				if (callback != null) {
					callback (result, resp);
				}
			});
        }



    }
}
