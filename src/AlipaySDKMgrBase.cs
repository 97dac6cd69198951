/*
 * Generic singleton base for the Alipay manager: Awake records the device's unique identifier and
 * sets isInited, and Start calls DontDestroyOnLoad so the object survives scene loads.
 */
using System;
using PELTARO;
using UnityEngine;

public class AlipaySDKMgrBase<TT>:SingletonMonoBehaviourClass<TT> where TT:UnityEngine.Object,new(){

    public bool isInited;

    public string _deviceID;
    public string _customId;

	protected AndroidJavaClass m_Alipayjava;
    protected AndroidJavaObject m_AlipayActivity;

    void Awake()
{
    _deviceID = SystemInfo.deviceUniqueIdentifier;
    isInited = true;
}

	// Use this for initialization
	void Start () {

        DontDestroyOnLoad(this);
    }

    // Update is called once per frame
    void Update () {
	
	}
}
