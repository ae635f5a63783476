namespace Helpshift{

	/// <summary>
	/// IWorkerMethodDispatcher handles the message received from native. The message is a string which conveys the
    /// the name of method to invoke and the values to supply to method as parameter. The message string will get delivered
    /// with help of unity framework.
	/// </summary>
	public interface IWorkerMethodDispatcher {

		/// <summary>
		/// Method will receive the message string and will call the method which client has
		/// registered with the parameters.
		/// </summary>
		/// <param name="methodIdentifier">name of method to invoke which client has passed.</param>
		/// <param name="api">unique id to identify method </param>
		/// <param name="args">parameter to pass to method.</param>
		void resolveAndCallApi (string methodIdentifier, string api, object[] args);
	}
}
