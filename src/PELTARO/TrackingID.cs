/*
 * Persists a GUID tracking ID through ReinstallPersistent and caches it in memory after the first
 * read.
 */
using UnityEngine;

namespace PELTARO{
	public class TrackingID {
        #region members&properties
        static string _trackingidcache = string.Empty;
        #endregion

        #region methods

		public static string GetTrackingID (){
            // Once the cache is filled, the store is no longer read.
            if(!string.IsNullOrEmpty(_trackingidcache))
                return _trackingidcache;
            
            _trackingidcache = ReinstallPersistent.GetValue("trackingid");
            if (string.IsNullOrEmpty(_trackingidcache)){
                _trackingidcache = System.Guid.NewGuid().ToString();
				ReinstallPersistent.SetKeyValue("trackingid", _trackingidcache);
			}
            return _trackingidcache;
		}

        /// <summary>
        /// Null is ignored, but an empty string is stored and leaves the cache empty, so the next
        /// read reloads from the store.
        /// </summary>
        public static void SetTrackingID(string trackingid){
            if(trackingid == null)
                return;

            ReinstallPersistent.SetKeyValue("trackingid", trackingid);
            _trackingidcache = trackingid;
        }

		/// <summary>
		/// Returns a fresh GUID without storing it.
		/// </summary>
		public static string CreateNewTrackingID (){
			return System.Guid.NewGuid().ToString();
		}
        #endregion
	}
}
