namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    /// <summary>
    /// Read-only view of a password for consumers.
    /// </summary>
    public interface IPassword
    {
        /// <summary>
        /// Get password value.
        /// </summary>
        string PasswordValue { get; }

        /// <summary>
        /// Password caption.
        /// </summary>
        string Caption { get; }
    }
}
