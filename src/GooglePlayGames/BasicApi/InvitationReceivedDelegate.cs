namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Callback to handle invitations received to this player.
    /// </summary>
    ///
    public delegate void InvitationReceivedDelegate(GooglePlayGames.BasicApi.Multiplayer.Invitation invitation, bool shouldAutoAccept);
}
