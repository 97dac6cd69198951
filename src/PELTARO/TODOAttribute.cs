using System;
using System.Diagnostics;

namespace PELTARO
{

	[AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
	[Conditional("UNITY_EDITOR")]
	public class  TODOAttribute : Attribute
	{
		/// <summary>
		/// The message.
		/// </summary>
		public string Message;

		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="TODOAttribute"/> class.
		/// </summary>
		/// <param name="msg">Message.</param>
		public TODOAttribute(string msg)
		{
			Message = msg;
		}
	}
}
