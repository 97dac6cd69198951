/*
 * Keeps process-wide static state for two jobs: a store that holds the last string left under each
 * key, and a signal hub that keeps callbacks per signal type. SendSignal calls a type's callbacks
 * in the order they were registered, passing the sender and the message.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace PELTARO
{
	public class Messenger
	{
		private static Dictionary<string, string> _messageDic = new Dictionary<string, string>();
		private static Dictionary<string, List<Action<string, string>>> _signalDic = new Dictionary<string, List<Action<string, string>>>();

		public static void LeaveMessage(string key, string value)
		{
			_messageDic[key] = value;
		}


		public static string GetMessage(string key)
		{
			if (_messageDic.ContainsKey(key))
			{
				return _messageDic[key];
			}
			// A key that was never stored gives string.Empty, not null.
			return string.Empty;
		}

		public static void RegisterListener(string type, Action<string, string> listener)
		{
			if (!_signalDic.ContainsKey(type))
			{
				_signalDic.Add(type, new List<Action<string, string>>());
			}
			// Duplicates are kept, so a delegate registered twice is called twice per signal.
			_signalDic[type].Add(listener);
		}


		public static void UnregisterListener(string type, Action<string, string> listener)
		{
			if (_signalDic.ContainsKey(type))
			{
				foreach (Action<string, string> act in _signalDic[type])
				{
					if (act == listener)
					{
						_signalDic[type].Remove(act);
						// Returning right after Remove drops only the first match and stops the
						// loop over the list that was just changed.
						return;
					}
				}
			}
		}

		public static void SendSignal(string type, string sender, string message)
		{
			if (_signalDic.ContainsKey(type))
			{
				// Looping over a ToArray snapshot lets callbacks register or unregister listeners
				// during dispatch without breaking the loop.
				foreach (Action<string, string> act in _signalDic[type].ToArray())
				{
					// Only NullReferenceException is caught, so any other exception stops the
					// remaining callbacks.
					try
					{
						act(sender, message);
					}
					catch (NullReferenceException e)
					{
						Debug.Log("There is one callback set to a null reference:" + e.Message);
					}
				}
			}
		}
	}

	class ValueObject
	{
		public ValueObject() { }
		public ValueObject(object aVal) { val = aVal; }
		public object val;
	}
}
