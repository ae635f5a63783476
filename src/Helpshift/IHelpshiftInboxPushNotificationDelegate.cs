namespace Helpshift {
	/// <summary>
	/// Helpshift inbox push notification event handler interface
	/// This interface needs to be registered with the Helpshift SDK in order to receive
	/// event callbacks. The Helpshift SDK only keeps a weak reference to this
	/// instance, since the app provided this instance, it is the responsibility of the
	/// app to maintain a strong reference to it. Once the reference to the
	/// HelpshiftInboxPushNotificationDelegate instance is null'd out, it will no longer
	/// receive inbox push notification events.
	/// </summary>
	public interface IHelpshiftInboxPushNotificationDelegate
	{
		/// <summary>
		/// This API will be called whenever user clicks on a click component of the inbox message.
		/// </summary>
		/// <param name="messageIdentifier">Message identifier for which the click component is clicked</param>
		void OnInboxMessagePushNotificationClicked(string messageIdentifier);
	}
}
