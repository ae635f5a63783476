namespace Helpshift {
	/// <summary>
	/// Auth Failure Reason
	/// </summary>
	public enum HelpshiftAuthFailureReason {
	    /// <summary>
	    /// Members have no explicit values, so they number from zero in declaration order.
	    /// </summary>
	    AUTH_TOKEN_NOT_PROVIDED,
	    INVALID_AUTH_TOKEN
	}
}
