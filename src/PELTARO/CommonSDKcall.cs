/*
 * Wraps a callback-style SDK call so its completion can be polled: the constructor invokes the
 * supplied function at once, and the internal callback sets IsDone before forwarding to the
 * optional user callback.
 */
using System;
using System.Collections;

namespace PELTARO
{

	public class CommonSDKcall
	{
		bool m_isDone = false;

		private Action<LoginSDKInfo, ResultEnum, Hashtable> callback;
		private Action<string, Hashtable> stringCallback;
		public CommonSDKcall(Action<Hashtable,Action<LoginSDKInfo,ResultEnum,Hashtable>> func,Hashtable para = null,Action<LoginSDKInfo,ResultEnum,Hashtable> cb = null)
		{
			this.m_isDone = false;
			callback = cb;
			// If func completes synchronously, IsDone is already true when the constructor
			// returns; each instance sets only one of the two callbacks.
			func (para, InternalCallback);
		}


		public CommonSDKcall(Action<string,Action<string,Hashtable>> func,string para,Action<string,Hashtable> cb = null)
		{
			this.m_isDone = false;
			stringCallback = cb;
			func (para, InternalStringCallback);
		}
		
		public bool IsDone
		{
			get { return m_isDone; }
		}
		void InternalCallback(LoginSDKInfo info, ResultEnum res, Hashtable data)
		{
			m_isDone = true;
			if (callback != null) {
				callback (info, res, data);
			}
		}
		void InternalStringCallback(string info,Hashtable data)
		{
			m_isDone = true;
			if (stringCallback != null) {
				stringCallback (info, data);
			}
		}
	}
}
