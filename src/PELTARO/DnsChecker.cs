/*
 * Guesses whether the device's DNS resolves two probe names to Chinese or to global public
 * resolver addresses, and republishes that guess periodically. DnsLocationDetector starts two
 * asynchronous lookups whose callbacks add weighted points to a shared Score. Its Start coroutine
 * polls that score from Unity's loop until it can decide. DnsChecker runs one detector at a time
 * from Update, starting a new one every interval or on request. It then hands the result to the
 * change event and to a one-shot callback before discarding the detector.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

namespace PELTARO
{
    public class DnsLocationDetector
    {
        const int MAX_WAIT_TIME_MS = 5000;

        /// <summary>
        /// Score, FinishCount and done are written from DNS callbacks that can run off the main
        /// thread and are read by the coroutine, so every access goes through Interlocked.
        /// </summary>
        long Score = 0;
        long FinishCount = 0;
        long done = 0;


        public enum ResultEnum
        {
            Faild = 0,
            China, // IPv4 : 114.114.114.114    IPv6 : 240c::6666
            Global // IPv4 : 8.8.8.8             IPv6 : 2001:4860:4860::8888
        }

        public ResultEnum Result { get { return result; } }
        public bool IsDone { get { return Interlocked.Read (ref done) > 0; } }


        void QueryDns (string name)
        {
            Dns.BeginGetHostEntry (name, (r) => {
                try {
                    var result = Dns.EndGetHostEntry (r);

                    if (result.AddressList.Length >= 0){
                        foreach (var address in result.AddressList) {
                            if (address.ToString ().Equals ("114.114.114.114") && address.AddressFamily == AddressFamily.InterNetwork) {
                                Interlocked.Add (ref Score, 1000);
                            } else if (address.ToString ().Equals ("240c::6666") && address.AddressFamily == AddressFamily.InterNetworkV6) {
                                Interlocked.Add (ref Score, 10000);
                            } else if (address.ToString ().Equals ("8.8.8.8") && address.AddressFamily == AddressFamily.InterNetwork) {
                                Interlocked.Add (ref Score, 10);
                            } else if (address.ToString ().Equals ("2001:4860:4860::8888") && address.AddressFamily == AddressFamily.InterNetworkV6) {
                                Interlocked.Add (ref Score, 100);
                            }
                        }
                    }
                } catch (Exception) {
                    
                } finally {
                    // Counted in finally so that a failed lookup still lets the poll loop see both
                    // lookups as finished.
                    Interlocked.Increment (ref FinishCount);
                }
            }, null);
        }

        bool used = false;
        ResultEnum result = ResultEnum.Faild;
        public IEnumerator Start ()
        {
            if (used)
                throw new Exception ("instance has already stared.");
            used = true;

            var sw = Stopwatch.StartNew ();
            QueryDns ("tac.region.example");
            QueryDns ("tac.main.example");
            
            while (true) {
                if (Interlocked.Read (ref FinishCount) == 2)
                    break;
                // Any nonzero score ends the wait, so the first lookup to match decides and points
                // added later by the other lookup are ignored.
                if (Interlocked.Read (ref Score) > 0)
                    break;
                if (sw.ElapsedMilliseconds >= MAX_WAIT_TIME_MS)
                    break;
                yield return new WaitForFixedUpdate ();
            }

            var score = Interlocked.Read (ref Score);
            if (score >= 10000) {
                result = ResultEnum.China;
            } else if (score >= 1000) {
                result = ResultEnum.China;
            } else if (score >= 100) {
                result = ResultEnum.Global;
            } else if (score >= 10) {
                result = ResultEnum.Global;
            } else {
                result = ResultEnum.Faild;
            }
            PELTAROFramework.Log ("QueryDns:" + score);
            Interlocked.Increment (ref done);

            sw.Stop ();
            yield return null;
        }
    }

    public class DnsChecker : SingletonMonoBehaviourClass<DnsChecker>
    {
        public delegate void ResultDelegate(DnsLocationDetector.ResultEnum r);
        public event ResultDelegate DNSResultHandler = r => { }; // In the case of no listener, create an empty handler so that you don't need to check when firing.

        DnsLocationDetector _dld = null;
        float _timeIntervel = 60;
        float _escapedtime = 0;

        public DnsLocationDetector.ResultEnum result = DnsLocationDetector.ResultEnum.Faild;

        Action<DnsLocationDetector.ResultEnum> _callback = null;
        public void Init(){
            if(_dld == null){
                // Pre-filling the elapsed time makes the next Update start a check at once instead
                // of waiting a full interval.
                _escapedtime = _timeIntervel;
            }
        }

        public void MakeCheck(Action<DnsLocationDetector.ResultEnum> callback){
            // A check already running is reused, so this callback gets that check's result; a
            // second call before it finishes replaces the earlier callback.
            _callback = callback;
            if(_dld == null){
                _dld = new DnsLocationDetector();
                StartCoroutine(_dld.Start());
            }
        }

        void Update(){
            _escapedtime += Time.deltaTime;
            if(_escapedtime >= _timeIntervel && _dld == null){
                _dld = new DnsLocationDetector();
                StartCoroutine(_dld.Start());
            }

            if(_dld != null && _dld.IsDone){
                // The event fires only when the outcome changes, while the stored result and the
                // callback are updated on every completed check.
                if(result != _dld.Result)
                {
                    DNSResultHandler(_dld.Result);
                }
                result = _dld.Result;
                if(_callback != null){
                    _callback(result);
                }
                PELTAROFramework.Log("DnsChecker result:"+ result.ToString());
                // Clearing _dld and the timer here schedules the next check a full interval after
                // this one completes.
                _escapedtime = 0;
                _dld = null;
                _callback = null;
            }
        }
    }

}
