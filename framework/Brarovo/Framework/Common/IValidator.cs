namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Tells the owner of an editor that its content changed.
    /// </summary>
    public delegate void Callback();

    /// <summary>
    /// An editor that reports whether its content is valid.
    /// </summary>
    public interface IValidator
    {
        bool Valid { get; }

        /// <summary>
        /// Why the content is not valid.
        /// </summary>
        string Info { get; }

        /// <summary>
        /// Called when the content changes.
        /// </summary>
        Callback Callback { set; }
    }
}
