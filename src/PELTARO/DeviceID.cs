/*
 * Returns the persisted GUID device ID, generating and storing one under "deviceid" when none is
 * saved.
 */
using UnityEngine;

namespace PELTARO{
	public class DeviceID {

		public static string GetDeviceID (){
			string savedid = ReinstallPersistent.GetValue("deviceid");
            if (string.IsNullOrEmpty(savedid)){
				savedid = System.Guid.NewGuid().ToString();
				ReinstallPersistent.SetKeyValue("deviceid",savedid);
			}
			return savedid;
		}
	}
}
