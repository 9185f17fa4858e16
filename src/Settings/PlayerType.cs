namespace Brarovo.UI.VideoUtils.Settings
{
    using System;
    using System.ComponentModel;
	/// <summary>
	/// Тип плеера
	/// </summary>
    [Serializable]
    public enum PlayerType
    {
        /// <summary>
        /// Media Player Classic
        /// </summary>
        [Description("Media Player Classic")]
        MediaPlayerClassic,

        /// <summary>
        /// Windows Meda player
        /// </summary>
        [Description("Windows Media Player")]
        WindowsMediaPlayer,

        /// <summary>
        /// VLCPlugin player
        /// </summary>
        [Description("VLC")]
        VlcPlugin
    }

    /// <summary>
    /// Адрес агента видеосервера.
    /// </summary>
    [Serializable]
    public enum AgentAddressType
    {
        /// <summary>
        /// The numbers are set explicitly so a stored setting keeps meaning the same choice if
        /// members are reordered.
        /// </summary>
        [Description("Определять автоматически")]
        Automatic = 0,

        /// <summary>
        /// The Description texts are what the user sees for each option.
        /// </summary>
        [Description("Сервер РМС")]
        ServerRMS = 1,

        [Description("Вручную")]
        Manual = 2
    }
}
namespace Brarovo.UI.VideoUtils.Settings
{
    using System;
    using Brarovo.Framework.Attributes;
    using Brarovo.VideoUtils.UI.Properties;

    /// <summary>
    /// Тип скачивания
    /// </summary>
    [Serializable]
	public enum DownloadType
	{
		/// <summary>
		/// Файл
		/// </summary>
        [LocalizedDescription("VideoPlayerSettingsFile", typeof(Resources))]
		File = 0,

		/// <summary>
		/// Поток
		/// </summary>
        [LocalizedDescription("VideoPlayerSettingsStream", typeof(Resources))]
		Stream = 1 // Скачивать видео потоком
	}
}
