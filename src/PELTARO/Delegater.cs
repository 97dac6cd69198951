/*
 * Static relay for analytics. Other code assigns the delegate fields, and the LogEvent,
 * LogEventPlusExtra and ABTestingReport methods forward their arguments to them. When the matching
 * delegate is unset, the call is logged and dropped.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PELTARO{
	public class Delegater {
		
		#region Analytics
		/// <summary>
		/// Receives category, action, label, value and an exception list.
		/// </summary>
		public static Action<string, string, string, int, List<string>> AnalyticsDelegate = null;
		/// <summary>
		/// Same as AnalyticsDelegate, with an extra AMDictionary before the exception list.
		/// </summary>
		public static Action<string, string, string, int, AMDictionary, List<string>> AnalyticsExtraDelegate = null;
		/// <summary>
		/// ConfigureService calls this field directly with the AB group name, or with an empty
		/// string when no group applies.
		/// </summary>
		public static Action<string /*groupname*/> AnalyticsABTestingReport = null;
		#endregion

		#region Analytics
		public class ExceptSDK{
			public static readonly string GoogleGA = "GoogleGASDKInfo";
			public static readonly string UMengGA = "UMengGASDKInfo";
			public static readonly string GameGA = "FirebaseGASDKInfo";
			public static readonly string CoconutGA = "CoconutGASDKInfo";
			public static readonly string AdjustGA = "AdjustGASDKInfo";
			public static readonly string FirebaseGA = "FirebaseGASDKInfo";
		}
		#endregion

		#region Analytics

		/// <summary>
		/// Forwards a null exception list; the overload that takes a list passes the caller's list
		/// through unchanged.
		/// </summary>
		public static void LogEvent (string category, string action, string label, int value)
		{
			if(AnalyticsDelegate != null){
				AnalyticsDelegate(category, action, label, value, null);
			}else{
				PELTAROFramework.Log("Delegater==>AnalyticsDelegate is null, abort.");
			}
		}

		/// <summary>
		/// Same pattern for the extra delegate: the dictionary is passed and the exception list is
		/// null.
		/// </summary>
		public static void LogEventPlusExtra (string category, string action, string label, int value, AMDictionary dic)
		{
			if(AnalyticsExtraDelegate != null){
				AnalyticsExtraDelegate(category, action, label, value, dic, null);
			}else{
				PELTAROFramework.Log("Delegater==>AnalyticsExtraDelegate is null, abort.");
			}
		}

		public static void LogEvent (string category, string action, string label, int value, List<string> exception)
		{
			if(AnalyticsDelegate != null){
				AnalyticsDelegate(category, action, label, value, exception);
			}else{
				PELTAROFramework.Log("Delegater==>AnalyticsDelegate is null, abort.");
			}
		}

		public static void LogEventPlusExtra (string category, string action, string label, int value, AMDictionary dic, List<string> exception)
		{
			if(AnalyticsExtraDelegate != null){
				AnalyticsExtraDelegate(category, action, label, value, dic, exception);
			}else{
				PELTAROFramework.Log("Delegater==>AnalyticsExtraDelegate is null, abort.");
			}
		}

		public static void ABTestingReport(string groupname)
		{
			if(AnalyticsABTestingReport != null){
				AnalyticsABTestingReport(groupname);
			}else{
				PELTAROFramework.Log("Delegater==>ABTestingReport is null, abort.");
			}
		}

		#endregion

	}

}
