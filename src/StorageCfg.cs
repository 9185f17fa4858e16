/*
 * Holds one camera's archive storage settings for editing and converts them to and from
 * VideoStorageCfg. An instance is built either from a stored VideoStorageCfg, with the camera
 * found in VideoStorageEdit.DevPathToCamera by device path, or from another StorageCfg plus a
 * camera, with built-in defaults when there is no source. Convert writes the values back in the
 * same field mapping. The Name property keeps camera and StorageId in step, and it falls back to
 * the shared DefCamera whenever StorageId is empty.
 */
using System;
using System.IO;
using System.Linq;
using Brarovo.VideoUtils.UI.Properties;
using Brarovo.VideoUtils;
using Brarovo.VideoUtils.Protocol;

namespace Brarovo.UI.VideoUtils
{
    /// <summary>
    /// параметры охран камеры
    /// </summary>
    internal class StorageCfg
    {
        /// <summary>
        /// Set by the constructors or the Name setter; stays null when the device path is not found
        /// in the map.
        /// </summary>
        private CameraWrapper camera;
        /// <summary>
        /// Stays 0 until a positive value is assigned through FileSaveTime.
        /// </summary>
        private int fileSaveTime;
        /// <summary>
        /// One instance shared by every StorageCfg, created in the static constructor and returned
        /// by Name when StorageId is empty.
        /// </summary>
        public static CameraWrapper DefCamera;

        public string Path { set; get; }
        public uint MinDisc { set; get; }
        /// <summary>
        /// идентификатор устроства
        /// </summary>
        public string StorageId { get; private set; }
        /// <summary>
        /// глубина архива в секундах
        /// </summary>
        public uint MaxTime { set; get; }
        /// <summary>
        /// доступный размер для хранения архива
        /// </summary>
        public uint MaxMb { set; get; }

        /// <summary>
        /// время сохранения файла после закрытия чека / записи события (секунды)
        /// </summary>
        public int FileSaveTime
        {
            get { return fileSaveTime; }
            set
            {
                // Zero and negative values are ignored and the previous value is kept, e.g.
                // setting 0 after 30 leaves 30.
                if (value > 0)
                {
                    fileSaveTime = value;
                }
            }
        }

        static StorageCfg()
        {
            DefCamera = new CameraWrapper(Guid.Empty.ToString(), Resources.VideoStorageEditDefaultSettings);
        }

        public StorageCfg(VideoStorageCfg videoStorageCfg)
        {
            MaxMb = (uint)videoStorageCfg.MaxStorage;
            MinDisc = (uint)videoStorageCfg.MinFreeDisc;
            MaxTime = (uint)videoStorageCfg.StorageTime;
            Path = videoStorageCfg.StoragePath;
            StorageId = videoStorageCfg.VideoDevicePath;
            FileSaveTime = videoStorageCfg.FileSaveTime;
            // The lookup uses the upper-cased id, so it finds only keys stored in upper case;
            // otherwise camera stays null.
            if (!string.IsNullOrEmpty(StorageId) && VideoStorageEdit.DevPathToCamera.ContainsKey(StorageId.ToUpper()))
            {
                camera = VideoStorageEdit.DevPathToCamera[StorageId.ToUpper()];
            }
        }

        public StorageCfg(StorageCfg cfg, CameraWrapper camera)
        {
            this.camera = camera;
            // With no source config, defaults are 30 days of depth, no size limit, a VideoData
            // folder under the install folder, MinDisc 200 and 30 seconds of file save time.
            if (cfg == null)
            {
                // 3600 * 24 * 30 = 2,592,000 seconds.
                MaxTime = 3600 * 24 * 30;
                MaxMb = 0;
                Path = System.IO.Path.Combine(Deployment.InstallerHelper.RmsFrontInstallationFolder, "VideoData");
                MinDisc = 200;
                FileSaveTime = 30;
            }
            else
            {
                MaxTime = cfg.MaxTime;
                MaxMb = cfg.MaxMb;
                Path = cfg.Path;
                MinDisc = cfg.MinDisc;
                FileSaveTime = cfg.FileSaveTime;
            }
            // StorageId always comes from the camera, never from cfg; camera must not be null
            // here.
            this.StorageId = camera.Id;
        }

        public VideoStorageCfg Convert()
        {
            return new VideoStorageCfg()
            {
                MaxStorage = MaxMb,
                MinFreeDisc = MinDisc,
                StoragePath = Path,
                StorageTime = MaxTime,
                VideoDevicePath = StorageId,
                FileSaveTime = FileSaveTime
            };
        }

        /// <summary>
        /// глубина архива в часах
        /// </summary>
        public uint MaxTimeHour
        {
            // Integer division truncates: 5400 seconds reads as 1 hour, and setting 2 stores 7200.
            get { return MaxTime / 3600; }
            set { MaxTime = value * 3600; }
        }

        /// <summary>
        /// глубина архива в днях
        /// </summary>
        public string MaxTimeDays
        {
            get
            {
                // Decimal division keeps fractions, formatted to one decimal place in the current
                // culture: 129,600 seconds gives 1.5.
                return decimal.Divide(this.MaxTime, 3600 * 24).ToString("n1");
            }
        }

        public CameraWrapper Name
        {
            set
            {
                camera = value;
                // A reverse lookup by camera Id; when nothing matches, FirstOrDefault yields a
                // default pair with a null Key, which triggers the fallback below.
                StorageId = VideoStorageEdit.DevPathToCamera.FirstOrDefault(i => i.Value.Id == camera.Id).Key;
                
                if (string.IsNullOrEmpty(StorageId))
                {
                    StorageId = camera.Id;
                }
            }
            get
            {
                if (!string.IsNullOrEmpty(StorageId))
                {
                    return camera;
                }
                else
                {
                    return DefCamera;
                }
            }
        }
    }
}
