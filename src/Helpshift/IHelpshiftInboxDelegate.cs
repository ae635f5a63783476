namespace Helpshift {
	/// <summary>
	/// Helpshift inbox delegate interface
	/// </summary>
	public interface IHelpshiftInboxDelegate {

		/// <summary>
		/// This API will be called whenever a new inbox message is added.
		/// You can use this delegate to update the UI of your app to show an update
		/// to the user
		/// </summary>
		/// <param name="message">inbox message that is added</param>
        void InboxMessageAdded(HelpshiftInboxMessage message);

		/// <summary>
		/// This API will be triggered when icon image for an inbox message is downloaded and
		/// available on disk.
		/// You can use this delegate to load the image from path and update the UI of your app
		/// </summary>
		/// <param name="messageIdentifier">Message identifier for which the icon image is downloaded</param>
        void IconImageDownloaded(string messageIdentifier);

		/// <summary>
		/// This API will be triggered when image in cover for an inbox message is downloaded and available
		/// on disk.
		/// You can use this delegate to load the image from path and update the UI of your app
		/// </summary>
		/// <param name="messageIdentifier">Message identifier for which the cover image is downloaded</param>
        void CoverImageDownloaded(string messageIdentifier);

		/// <summary>
		/// This API is triggered whenever an inbox message is deleted.
		/// </summary>
		/// <param name="messageIdentifier">Message identifier for the deleted message</param>
        void InboxMessageDeleted(string messageIdentifier);

		/// <summary>
		/// This API is triggered whenever an inbox message is marked seen.
		/// </summary>
		/// <param name="messageIdentifier">Message identifier for the message marked seen</param>
        void InboxMessageMarkedAsSeen(string messageIdentifier);

		/// <summary>
		/// This API is triggered whenever an inbox message is marked read.
		/// </summary>
		/// <param name="messageIdentifier">Message identifier for the message marked read</param>
        void InboxMessageMarkedAsRead(string messageIdentifier);
    }
}
