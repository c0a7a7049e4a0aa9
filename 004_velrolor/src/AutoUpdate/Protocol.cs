namespace velrolor.AutoUpdate
{
    /// <summary>
    /// Download protocol of an update link; each name is the URI scheme (matched as name + "://").
    /// </summary>
    public enum Protocol
    {
        Unknown,
        HTTP,
        HTTPS,
        FTP
    }
}
