// Stand-in for the Facebook SDK, a sign-in service that is not rebuilt: a dialog is printed and answered
// at once, as a player who posts, or cancels by the switch.
using System;

namespace Facebook.Unity
{
	public delegate void InitDelegate();

	public delegate void HideUnityDelegate(bool isUnityShown);

	public delegate void FacebookDelegate<T>(T result);

	public interface IShareResult
	{
		bool Cancelled { get; }

		string Error { get; }
	}

	public interface IAppInviteResult
	{
		bool Cancelled { get; }

		string Error { get; }
	}

	internal class Result : IShareResult, IAppInviteResult
	{
		public bool Cancelled { get; set; }

		public string Error { get; set; }
	}

	public static class FB
	{
		/// <summary>The switch: the player cancels the dialog.</summary>
		public static bool cancelDialog;

		public static bool IsInitialized { get; private set; }

		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
		{
			IsInitialized = true;
			Console.WriteLine("[Facebook] initialised");
			onInitComplete();
		}

		public static void ActivateApp() => Console.WriteLine("[Facebook] app activated");

		public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback)
		{
			callback(Dialog($"share {contentURL} \"{contentTitle}\" \"{contentDescription}\""));
		}

		private static Result Dialog(string dialog)
		{
			Console.WriteLine($"[Facebook] {dialog}: {(cancelDialog ? "cancelled" : "done")}");
			return new Result { Cancelled = cancelDialog };
		}

		public static class Mobile
		{
			public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl, FacebookDelegate<IAppInviteResult> callback)
			{
				callback(Dialog("invite " + appLinkUrl));
			}
		}
	}
}
