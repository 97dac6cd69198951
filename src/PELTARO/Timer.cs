#define DEF_DISABLE_DEBUGLOG

using UnityEngine;
using System;

namespace PELTARO
{
	public class Timer : IDisposable
	{
		private readonly string _message;
		private readonly float _startTime;

		public Timer(string message)
		{
			_message = message;
			_startTime = Time.realtimeSinceStartup;
		}

		public void Dispose()
		{
			#if !DEF_DISABLE_DEBUGLOG
			Debug.Log("TIMER "+ _message + " " + (Time.realtimeSinceStartup - _startTime));
			#endif
		}
	}
}
