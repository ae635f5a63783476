namespace Helpshift {
	/// <summary>
	/// Dex Loader listener interface
	/// </summary>
	public interface IDexLoaderListener {
        /// <summary>
        /// Takes no arguments, so implementers get no result or error detail.
        /// </summary>
        void onDexLoaded();
	}
}
