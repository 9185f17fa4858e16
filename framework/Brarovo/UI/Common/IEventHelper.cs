namespace Brarovo.UI.Common
{
    /// <summary>
    /// An event of the system as a list shows it.
    /// </summary>
    public interface IEventHelper
    {
        string Description { get; }
    }
}
