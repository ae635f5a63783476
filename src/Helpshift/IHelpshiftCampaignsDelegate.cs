namespace Helpshift
{
	/// <summary>
	/// Implementers must supply all three callbacks; count carries the unread total after each
	/// change.
	/// </summary>
	public interface IHelpshiftCampaignsDelegate
	{
		/// <summary>
		/// Delegate will be triggered every time when count of unread messages changes.
		/// </summary>
		void didReceiveUnreadMessagesCount(int count);
		
		/// <summary>
		/// Delegate will be triggered every time the SDK becomes active in foreground 
		/// </summary>
		void sessionBegan();

		/// <summary>
		/// Delegate will be triggered every time the SDK becomes dismissed in foreground 
		/// </summary>
		void sessionEnded();
	}
}
