// Stands in for the Prime31 Etcetera plugin (Android dialogs and permissions): a dialog is logged and kept in
// shownAlerts; permissions are granted only where the device's user granted them (grantedPermissions).
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class EtceteraAndroid
	{
		public static readonly List<string> shownAlerts = new List<string> ();
		public static readonly HashSet<string> grantedPermissions = new HashSet<string> ();
		public static readonly List<string> requestedPermissions = new List<string> ();

		public static void showAlert (string title, string message, string positiveButton)
		{
			shownAlerts.Add (title + ": " + message);
			Debug.Log ("Alert [" + title + "] " + message + " (" + positiveButton + ")");
		}

		public static bool checkSelfPermission (string permission) { return grantedPermissions.Contains (permission); }

		public static bool shouldShowRequestPermissionRationale (string permission) { return requestedPermissions.Contains (permission) && !grantedPermissions.Contains (permission); }

		public static void requestPermissions (string[] permissions, int requestCode)
		{
			requestedPermissions.AddRange (permissions);
			Debug.Log ("Permissions asked: " + string.Join (", ", permissions));
		}
	}
}
