namespace Helpshift {
	/// <summary>
	/// Inbox Action Type
	/// </summary>
	public enum HelpshiftInboxMessageActionType {

		/// <summary>
		/// The unknown type of inbox message action.
		/// </summary>
	    UNKNOWN,

		/// <summary>
		/// The inbox message action to open URL received as inbox
		/// message action.
		/// </summary>
	    OPEN_DEEP_LINK,

		/// <summary>
		/// The inbox message action to open FAQ list Screen received as
		/// inbox message action.
		/// </summary>
	    SHOW_FAQS,

		/// <summary>
		/// The inbox message action to open FAQ list for the Section received as
		/// inbox message action.
		/// </summary>
	    SHOW_FAQ_SECTION,

		/// <summary>
		/// The inbox message action to open conversation received as
		/// inbox message action.
		/// </summary>
	    SHOW_CONVERSATION,

		/// <summary>
		/// The inbox message action to open a FAQ received as
		/// inbox message action.
		/// </summary>
	    SHOW_SINGLE_FAQ,

		/// <summary>
		/// The inbox message action to rate app received as
		/// inbox message action.
		/// </summary>
	    SHOW_ALERT_TO_RATE_APP
	}
}
