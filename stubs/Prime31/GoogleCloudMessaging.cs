// Stands in for the Prime31 push-notification plugin (Google Cloud Messaging): register and checkForNotifications are
// logged; a registration id or a notification arrives only when a test's call raises it, as the device would.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class GoogleCloudMessaging
	{
		public static void checkForNotifications () { Debug.Log ("Push: checking for notifications"); }
		public static void register (string gcmSenderId) { Debug.Log ("Push: registering with sender " + gcmSenderId); }
	}

	public static class GoogleCloudMessagingManager
	{
		public static event Action<string> registrationSucceededEvent;
		public static event Action<string> registrationFailedEvent;
		public static event Action<Dictionary<string, object>> notificationReceivedEvent;

		public static void RaiseRegistration (string registrationId) { registrationSucceededEvent?.Invoke (registrationId); }
		public static void RaiseRegistrationFailure (string error) { registrationFailedEvent?.Invoke (error); }
		public static void RaiseNotification (Dictionary<string, object> data) { notificationReceivedEvent?.Invoke (data); }
	}
}
