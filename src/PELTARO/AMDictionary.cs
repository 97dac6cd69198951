/*
 * Stores up to nine key-value pairs whose values are strings, ints, doubles or bools, and records
 * a type tag for each key in a parallel dictionary. The Add overloads write both dictionaries
 * under the same key, so the two always hold the same set of keys. The copy methods export the
 * values raw, as strings, or as strings with the type tag appended to the key.
 */
using System;
using System.Collections.Generic;

namespace PELTARO{
	public class AMDictionary{

		public enum TypeTag{
			None, String, Int, Double, Bool
		};

		Dictionary<string, TypeTag> _types = new Dictionary<string, TypeTag>();

		Dictionary<string, object> _internal = new Dictionary<string, object>();

		public AMDictionary()
		{

		}

		public void Add (string key, string value)
		{
			if(_checkDicCapacity(key)){
				_types[key] = TypeTag.String;
				_internal[key] = value;
			}
		}

		public void Add (string key, int value)
		{
			if(_checkDicCapacity(key)){
				_types[key] = TypeTag.Int;
				_internal[key] = value;
			}
		}

		public void Add (string key, double value)
		{
			if(_checkDicCapacity(key)){
				_types[key] = TypeTag.Double;
				_internal[key] = value;
			}
		}

		public void Add (string key, bool value)
		{
			if(_checkDicCapacity(key)){
				_types[key] = TypeTag.Bool;
				_internal[key] = value;
			}
		}

		/// <summary>
		/// Allows the write when fewer than nine keys exist or when the key is already present, so
		/// overwriting an existing key still succeeds at the limit; a tenth new key is logged and
		/// dropped.
		/// </summary>
		bool _checkDicCapacity(string key)
		{
			if(_internal.Keys.Count < 9 || _internal.ContainsKey(key)){
				return true;
			}

			PELTAROFramework.Log("AMDiction:can't add key-value pair more than 9.");

			return false;
		}

		public void Clear()
		{
			_internal.Clear();
			_types.Clear();
		}

		public Dictionary<string, object> GetDicCopy()
		{
			Dictionary<string, object> copy = new Dictionary<string, object>(_internal);
			return copy;
		}

		public Dictionary<string, string> GetStringDicCopy()
		{
			Dictionary<string, string> copy = new Dictionary<string, string>();

			foreach(string key in _internal.Keys) {
				// For example, key "level" holding Int 3 becomes "level[int]" mapped to "3".
				copy.Add(string.Format("{0}[{1}]",key,_types[key].ToString().ToLower()), _internal[key].ToString());
			}

			return copy;
		}

		public Dictionary<string, string> GetStringDicCopyWithoutTypeTag()
		{
			Dictionary<string, string> copy = new Dictionary<string, string>();

			foreach(string key in _internal.Keys) {
				copy.Add(key, _internal[key].ToString());
			}

			return copy;
		}

		public TypeTag TypeOf (string key)
		{
			if(string.IsNullOrEmpty(key)){
				return TypeTag.None;
			}

			// A non-empty key that was never added throws KeyNotFoundException.
			return _types [key];
		}
	}
}
