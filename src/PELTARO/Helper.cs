/*
 * Static utilities: case-insensitive enum parsing, recursive directory copy, order-independent
 * collection comparison, Info.plist edits for built iOS projects through PListManager, and an
 * uppercase-hex MD5 of ASCII text. The iOS ID and camera permission getters return fixed values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Security.Cryptography;

namespace PELTARO
{

	public class Helper
	{
		public static T ParseEnum<T> (string value)
		{
			// The true flag ignores case; an unknown name throws ArgumentException.
			return (T)Enum.Parse (typeof(T), value, true);
		}

		public static void CopyDirectory (string Src, string Dst)
		{
			// A trailing separator is added so that file names can be appended directly.
			if (Dst[Dst.Length - 1] != Path.DirectorySeparatorChar)
				Dst += Path.DirectorySeparatorChar;
			if (!Directory.Exists(Dst)) Directory.CreateDirectory(Dst);
			string[] fileList = Directory.GetFileSystemEntries(Src);
			foreach (string file in fileList) {
				// Subdirectories recurse, and existing files in Dst are overwritten.
				if (Directory.Exists(file))
					CopyDirectory(file, Dst + Path.GetFileName(file));
				else
					File.Copy(file, Dst + Path.GetFileName(file),true);
			}
		}

		public static bool ScrambledEquals<T> (IEnumerable<T> list1, IEnumerable<T> list2)
		{
			// Counts the items of list1, then subtracts the items of list2, so order is ignored
			// but multiplicity matters. [a,a,b] vs [b,a,a] leaves every count at 0 and returns
			// true; [a,a] vs [a] leaves a at 1 and returns false.
			var cnt = new Dictionary<T, int> ();
			foreach (T s in list1) {
				if (cnt.ContainsKey (s)) {
					cnt [s]++;
				} else {
					cnt.Add (s, 1);
				}
			}
			foreach (T s in list2) {
				if (cnt.ContainsKey (s)) {
					cnt [s]--;
				} else {
					// An item absent from list1 ends the check at once.
					return false;
				}
			}
			return cnt.Values.All (c => c == 0);
		}


		public static void EnableAdOniOS9 (string pathToBuiltProject)
		{
			string plistPath = System.IO.Path.Combine (pathToBuiltProject, "Info.plist");
			var plistObj = new Hashtable ();
			bool isSuccess = PListManager.ParsePListFile (plistPath, ref plistObj);
			bool findAppTransportSecurity = plistObj.ContainsKey ("NSAppTransportSecurity");
			// Adds NSAllowsArbitraryLoads only when the plist parsed and has no
			// NSAppTransportSecurity entry; an existing entry is left untouched.
			if (isSuccess && !findAppTransportSecurity) {
				var loadObj = new Hashtable ();
				loadObj.Add ("NSAllowsArbitraryLoads", true);
				plistObj.Add ("NSAppTransportSecurity", loadObj);
				PListManager.SavePlistToFile (plistPath, plistObj);
			}
		}


		public static void SetNonExemptEncryption (string pathToBuiltProject, bool encryption = false)
		{
			string plistPath = System.IO.Path.Combine (pathToBuiltProject, "Info.plist");
			var plistObj = new Hashtable ();
			var isSuccess = PListManager.ParsePListFile (plistPath, ref plistObj);
			// Creates or overwrites the key; nothing is written if parsing failed.
			if (isSuccess) {
				if (!plistObj.ContainsKey ("ITSAppUsesNonExemptEncryption")) {
					plistObj.Add ("ITSAppUsesNonExemptEncryption", encryption);
					PListManager.SavePlistToFile (plistPath, plistObj);
				} else {
					plistObj ["ITSAppUsesNonExemptEncryption"] = encryption;
					PListManager.SavePlistToFile (plistPath, plistObj);
				}
			}
		}

		static string _GetiOS_IDFA ()
		{
			return string.Empty;
		}

		public static string GetiOS_IDFA ()
		{
			return string.Empty;
		}

		static string _GetiOS_IDFV ()
		{
			return string.Empty;
		}

		public static string GetiOS_IDFV ()
		{
			return string.Empty;
		}

		static bool HasIosCameraPermission ()
		{
			return false;
		}

		public static bool HasCameraPermission ()
		{
			return true;
		}

		public static string CalculateMD5Hash (string input)
		{
			// step 1, calculate MD5 hash from input
			MD5 md5 = System.Security.Cryptography.MD5.Create ();
			// ASCII encoding turns non-ASCII characters into '?' before hashing. X2 gives two
			// uppercase hex digits per byte, 32 characters in all.
			byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes (input);
			byte[] hash = md5.ComputeHash (inputBytes);

			// step 2, convert byte array to hex string
			System.Text.StringBuilder sb = new System.Text.StringBuilder ();
			for (int i = 0; i < hash.Length; i++) {
				sb.Append (hash [i].ToString ("X2"));
			}
			return sb.ToString ();
		}
	}
	
}
