// Stands in for the Firebase Unity SDK (Firebase, Firebase.Messaging): dependencies are always
// available and no push message ever arrives.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Firebase
{
	public enum DependencyStatus
	{
		Available,
		UnavailableOther,
	}

	public static class FirebaseApp
	{
		public static DependencyStatus CheckDependencies()
		{
			// Always Available here, while Firebase on Android checks Google Play services and can
			// report them missing.
			return DependencyStatus.Available;
		}

		public static Task FixDependenciesAsync()
		{
			return Task.CompletedTask;
		}
	}
}

namespace Firebase.Messaging
{
	public class FirebaseMessage
	{
		public string From { get; set; }
		public IDictionary<string, string> Data { get; set; }
	}

	public class TokenReceivedEventArgs : EventArgs
	{
		public string Token { get; set; }
	}

	public class MessageReceivedEventArgs : EventArgs
	{
		public FirebaseMessage Message { get; set; }
	}

	public static class FirebaseMessaging
	{
		public static event EventHandler<TokenReceivedEventArgs> TokenReceived;
		public static event EventHandler<MessageReceivedEventArgs> MessageReceived;
	}
}
