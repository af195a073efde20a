namespace GooglePlayGames.BasicApi
{

    /// <summary>
    /// Listener to be called after loading attempt
    /// </summary>
    public interface OnStateLoadedListener
    {
        /// <summary>
        /// Overridable function for loading
        /// </summary>
        /// <param name="success">If set to <c>true</c> success.</param>
        /// <param name="slot">Slot.</param>
        /// <param name="data">Data.</param>
        void OnStateLoaded(bool success, int slot, byte[] data);

        /// <summary>
        /// Called when state conflicts.
        /// </summary>
        /// <returns>The conflict.</returns>
        /// <param name="slot">Slot.</param>
        /// <param name="localData">Local data.</param>
        /// <param name="serverData">Server data.</param>
        byte[] OnStateConflict(int slot, byte[] localData, byte[] serverData);

        /// <summary>
        /// Called when state is successfully saved. Useful for updating
        /// stale UI indicators.
        /// </summary>
        /// <param name="success">If set to <c>true</c>, the save was successful; <c>false</c> otherwise.</param>
        /// <param name="slot">The slot.</param>
        void OnStateSaved(bool success, int slot);
    }
}
