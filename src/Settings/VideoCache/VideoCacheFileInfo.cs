using System;
using Brarovo.UI.VideoUtils.Player;

namespace Brarovo.UI.VideoUtils.Settings.VideoCache
{
    [System.Serializable]

	/// <summary>
	/// Кэш видео
	/// </summary>
	public class VideoCacheFileInfo
	{
		/// <summary>
		/// Имя файла
		/// </summary>
		protected string fileName;

		/// <summary>
		/// Время начала ролика
		/// </summary>
		protected DateTime startTime;

		/// <summary>
		/// Продолжительность ролика
		/// </summary>
		protected double fileDuration;

		/// <summary>
		/// Идентификатор камеры
		/// </summary>
		protected Guid cameraId;

		/// <summary>
		/// Конструктор
		/// </summary>
		public VideoCacheFileInfo()
		{
		}

        /// <summary>
        /// Конструктор
        /// </summary>
        public VideoCacheFileInfo(string fileName, DateTime startTime, double fileDuration)
            : this(fileName, startTime, fileDuration, Guid.Empty)
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="startTime"></param>
        /// <param name="fileDuration"></param>
        /// <param name="cameraId"></param>
        public VideoCacheFileInfo(string fileName, DateTime startTime, double fileDuration, Guid cameraId)
		{
			// The three-argument constructor passes Guid.Empty as the camera, so such records
			// match only others with an empty camera id.
			this.fileName = fileName;
			this.startTime = startTime;
			this.fileDuration = fileDuration;
			this.cameraId = cameraId;
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		public VideoCacheFileInfo(VideoCacheFileInfo videoCacheFileInfo)
            : this(videoCacheFileInfo.fileName, videoCacheFileInfo.startTime, videoCacheFileInfo.fileDuration, videoCacheFileInfo.cameraId)
        {
		}
        /// <summary>
        /// Имя файла
        /// </summary>
        public string FileName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }

        /// <summary>
        /// Время начала ролика
        /// </summary>
        public DateTime StartTime
        {
            get { return this.startTime; }
            set { this.startTime = value; }
        }

		/// <summary>
		/// Продолжительность ролика
		/// </summary>
		public double FileDuration
		{
			get { return this.fileDuration; }
			set { this.fileDuration = value; }
		}

		/// <summary>
		/// Идентификатор камеры
		/// </summary>
		public Guid CameraId
		{
			get { return this.cameraId; }
			set { this.cameraId = value; }
		}

		/// <summary>
		/// Определени равенства объектов
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// Instances of any type other than VideoCacheFileInfo compare as unequal.
			var info = obj as VideoCacheFileInfo;
			return info != null &&
				info.StartTime == StartTime &&
				info.fileDuration == fileDuration &&
				info.cameraId == cameraId;
		}

		/// <summary>
		/// Хэш-код
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// File name is left out of the hash, matching Equals, which compares only start time,
			// duration and camera.
			return startTime.GetHashCode() + fileDuration.GetHashCode() + cameraId.GetHashCode();
		}

		/// <summary>
		/// Представление объекта в виде строки
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Only the last six characters of the file name are shown, so a null name or one
			// shorter than six characters throws here.
			return string.Format("fileName={0}, startTime={1}, fileDuration={2}",
				fileName.Substring(fileName.Length - 6, 6), startTime, fileDuration);
		}
	}
}
