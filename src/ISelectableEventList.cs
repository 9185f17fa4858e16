/*
 * Declares a contract for lists that can select a given set of events, plus a delegate for video
 * event updates.
 */
using System.Collections.Generic;
using Brarovo.UI.Common;

namespace Brarovo.UI.VideoUtils
{
    public interface ISelectableEventList
    {
        void SelectEvents(IEnumerable<IEventHelper> events);
    }

    /// <summary>
    /// Обновление видеособытий
    /// </summary>
    public delegate void VideoEventsUpdate(object sender, VideoEventsUpdateArgs e);
}
