using System;
using System.Collections.Generic;
using UnityEngine;

namespace PELTARO
{
    [Serializable]
    public class CommonSDKInfoNode{
        public string category;
        public string sdk;

        public CommonSDKInfoNode(){
        }

        public string Info{
            get{
                return category + ":" + sdk;
            }
        }
    }

    [Serializable]
    public class CommonSDKInfoCount{
        public int count;
        public string tablename;
        public CommonSDKInfoCount(){
        }
    }
    
    // NOTICE: this class's attrbute name style must be same with CommonSDKInfoCount/CommonSDKInfoNode
    public class CommonSDKManagerGlobalConfig
    {
        // 'Count' can never be null
        public CommonSDKInfoCount Count = new CommonSDKInfoCount ();

        // 'CommonSDK' can never be null
        public List<CommonSDKInfoNode> CommonSDK = new List<CommonSDKInfoNode>();

        public CommonSDKManagerGlobalConfig()
        {
        }

    }

    public class CommonSDKManager : SingletonMonoBehaviourClass<CommonSDKManager>
    {

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }
    }
}
