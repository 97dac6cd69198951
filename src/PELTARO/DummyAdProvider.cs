/*
 * Fake rewarded-video provider that simulates an ad with timers. Init creates a single persistent
 * GameObject holding a DummyADRunner. The runner runs delayed callbacks as coroutines and, while
 * its ShowVideo flag is set, draws a full-screen white overlay with a label. IsVideoReady always
 * returns true and tells AdManager about a load once per cycle. ShowVideo schedules the showing
 * and finish notifications.
 */
using System;
using UnityEngine;

namespace PELTARO
{
	public class DummyAdProvider : AdProvider, IAdProviderVideo
	{
		private static DummyAdProvider mInst;
		
		//Prevent duplicated init
		private bool mInited = false;
		
		private bool m_isReady;
		private static GameObject m_dummyobj;
		private static DummyADRunner m_adrunner;
		public override string SDKInfoName
		{
			get { return "DummyAdSDKInfo"; }
		}
		public static DummyAdProvider Inst
		{
			get
			{
				if (mInst == null)
				{
					mInst = new DummyAdProvider();
				}
				return mInst;
			}
		}

		public override string ProviderName
		{
			get
			{
				return "Dummy";
			}
		}

		/// <summary>
		/// Init must run before ShowVideo, because m_adrunner is only assigned here.
		/// DontDestroyOnLoad keeps the runner alive across scene loads, and the null check on the
		/// static object stops a second one being created.
		/// </summary>
		public override void Init()
		{
			if (mInited)
			{
				return;
			}
			
			Debug.Log("init dummy");
			
			if (m_dummyobj == null)
			{
				m_dummyobj = new GameObject("DummyADRunner");
				GameObject.DontDestroyOnLoad(m_dummyobj);
				m_adrunner = m_dummyobj.AddComponent<DummyADRunner>();
			}
			
			mInited = true;
		}


		private class DummyADRunner : MonoBehaviour
		{
			public DummyADRunner() {
				ShowVideo = false;
			}
			public void Call(Action method, float time = 5f)
			{
				StartCoroutine(DelayCall(method, time));
			}

			/// <summary>
			/// Waits the given seconds of scaled game time, then invokes method.
			/// </summary>
			System.Collections.IEnumerator DelayCall(Action method, float time = 5f)
			{
				yield return new WaitForSeconds(time);
				method();
			}

			public bool ShowVideo { get; set; }

			public void OnGUI()
			{
				if (ShowVideo)
				{
					GUI.depth = 0;
					GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.whiteTexture, ScaleMode.StretchToFill, false);
					GUI.color = Color.black;
					GUILayout.Label("Show Dummy AD");
				}
			}
		}

		#region IAdProviderVideo implementation

		public bool IsVideoReady(string placement)
		{
			// m_isReady only controls the OnVideoLoaded notice. The first query after init, or
			// after a finished show, notifies AdManager, and later queries do not.
			if (!m_isReady)
			{
				SingletonMonoBehaviourClass<AdManager>.instance.OnVideoLoaded();
				m_isReady = true;
			}
			return true;
		}
		
		public AdSDKEnum ShowVideo(string placement)
		{
			// Both delays start now. The overlay and OnVideoShowing come at 0.2 s. At 3 s the
			// overlay is removed, a successful finish is reported and readiness is reset, so the
			// fake video lasts 2.8 s.
			m_adrunner.Call(() =>
			                {
				m_adrunner.ShowVideo = true;
				SingletonMonoBehaviourClass<AdManager>.instance.OnVideoShowing(ProviderName);
			}, 0.2f);

			m_adrunner.Call(() =>
			                {

				m_adrunner.ShowVideo = false;
				SingletonMonoBehaviourClass<AdManager>.instance.OnVideoFinish(new AdFinishResult(true, ProviderName));
				m_isReady = false;
			}, 3f);
            return AdSDKEnum.DummyAdSDKInfo;
		}
		#endregion
	}

}
