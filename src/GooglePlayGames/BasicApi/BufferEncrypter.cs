namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Delegate for encrypting/decrypting data buffers.
    /// </summary>
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
