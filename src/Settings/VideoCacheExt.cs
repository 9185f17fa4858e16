/*
 * Keeps a list of downloaded camera video files sorted by start time and mirrors it to
 * cachefiles.xml in the player's CachePath. The constructor loads that list and drops entries
 * whose files are gone; Add merges new entries, re-sorts and saves; GetNextFile picks the file
 * that covers a given moment for a camera; NextFileName hands out unused numbered names in the
 * cache folder. Close either saves the list or deletes every listed file and the list, depending
 * on StoreCache. Paths are read from VideoSettings.Instance.PlayerSettings at each call, so a
 * changed CachePath affects all later reads and writes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using log4net;
using Brarovo.Framework.Common;

namespace Brarovo.UI.VideoUtils.Settings
{
    namespace VideoCache
    {
        public class VideoCacheExt
        {
            private const String CacheDescriptionFile = "cachefiles.xml";
            private static readonly LogWrapper LogWrapper = new LogWrapper(typeof(VideoCacheExt));
            

            private static ILog Log
            {
                get { return LogWrapper.Log; }
            }
            private readonly List<VideoCacheFileInfo> fileCache = new List<VideoCacheFileInfo>();
            /// <summary>
            /// Static and never reset, so numbering starts at 0, is shared by all instances and
            /// keeps rising for the life of the process.
            /// </summary>
            private static int downloadCounter = 0;

            public VideoCacheExt()
            {
                LoadCache();
            }

            public void Close()
            {
                // Add and Close both take this lock.
                lock (fileCache)
                {
                    // StoreCache is read when Close runs, so the setting in effect at that moment
                    // decides whether files survive.
                    if (VideoSettings.Instance.PlayerSettings.StoreCache)
                    {
                        SaveCacheDescription();
                    }
                    else
                    {                      
                        foreach (var cacheFileInfo in fileCache)
                        {
                            SafeDeleteFile(cacheFileInfo.FileName);
                        }

                        SafeDeleteFile(Path.Combine(VideoSettings.Instance.PlayerSettings.CachePath, CacheDescriptionFile));
                    }
                }
            }

            /// <summary>
            /// Skips missing files and swallows any delete error, so Close carries on through the
            /// rest of the list.
            /// </summary>
            private static void SafeDeleteFile(String name)
            {
                try
                {
                    if (File.Exists(name))
                    {
                        File.Delete(name);
                    }
                }
                catch
                {
                    //все равно файл не удалить
                }
            }

            /// <summary>
            /// Returns null when no file is found or the chosen file ends after to. Example: a file
            /// starting 10:00:00 and lasting 60 s ends at 10:01:00, so to = 10:00:50 rejects it and
            /// to = 10:01:00 keeps it.
            /// </summary>
            public VideoCacheFileInfo GetNextFile(DateTime from, Guid cameraId, DateTime to)
            {
                var result = GetNextFile(from, cameraId);
                if (result == null)
                    return null;
                if (result.StartTime.AddSeconds(result.FileDuration) > to)
                    return null;
                return result;


            }

            private VideoCacheFileInfo GetNextFile(DateTime from, Guid cameraId)
            {
                // Every distance below is measured from this time shifted half a second later.
                from = from.AddSeconds(0.5);

                VideoCacheFileInfo result = null;
                var resultExceeded = 0.0;
                VideoCacheFileInfo lastBeforeFrom = null;
                var lastBeforeFromSecondsBefore = -60.0;

                foreach (var cacheFileInfo in fileCache)
                {
                    if (cacheFileInfo.CameraId != cameraId)
                        continue;

                    // afterExceeded is the seconds from from to the file's end, beforeExceeded the
                    // seconds from the file's start to from; a negative beforeExceeded means the
                    // file starts after from.
                    var afterExceeded = (cacheFileInfo.StartTime.AddSeconds(cacheFileInfo.FileDuration) - from).TotalSeconds;
                    var beforeExceeded = (from - cacheFileInfo.StartTime).TotalSeconds;
                    // A file covers from when it starts less than 2 s after it and ends more than
                    // 2 s after it; among covering files the one ending latest wins. Example: from
                    // 10:00:00 becomes 10:00:00.5, and a file from 09:59:50 to 10:00:20 gives
                    // before 10.5 and after 19.5, so it is chosen.
                    if (beforeExceeded > -2 && afterExceeded > 2)
                    {
                        if (result == null || resultExceeded < afterExceeded)
                        {
                            result = cacheFileInfo;
                            resultExceeded = afterExceeded;
                        }
                    }
                    else if (beforeExceeded < 0 && lastBeforeFromSecondsBefore < beforeExceeded)
                    {
                        lastBeforeFrom = cacheFileInfo;
                        lastBeforeFromSecondsBefore = beforeExceeded;
                    }
                }
                // A covering file beats the fallback; with neither, the result is null.
                return result ?? lastBeforeFrom;
            }

            /// <summary>
            /// Because the list is sorted by start time, this returns the next later file of the
            /// same camera after position index, or null when none follows.
            /// </summary>
            private VideoCacheFileInfo GetNext(int index, Guid cameraId)
            {
                for (var i = index + 1; i < fileCache.Count; i++)
                {
                    var cacheFileInfo = fileCache[i];
                    if (cacheFileInfo.CameraId == cameraId)
                    {
                        return cacheFileInfo;
                    }
                }
                return null;
            }

            private void SortCache()
            {
                // List.Sort is not stable, so files with equal start times may swap places.
                fileCache.Sort((i1, i2) => i1.StartTime.CompareTo(i2.StartTime));
            }

            /// <summary>
            /// Entries are appended as given, duplicates included, and each call rewrites
            /// cachefiles.xml with the whole list.
            /// </summary>
            public void Add(List<VideoCacheFileInfo> files)
            {
                lock (fileCache)
                {
                    fileCache.AddRange(files);
                    SortCache();
                    SaveCacheDescription();
                }
            }

            /// <summary>
            /// Example: with the counter at 0 and extention "mp4" the first try is 0.mp4 in
            /// CachePath; if that name is already listed or exists on disk, 1.mp4 is tried, and so
            /// on. A name counts as taken in the list only after Add records it.
            /// </summary>
            public String NextFileName(String extention)
            {
                if (!Directory.Exists(VideoSettings.Instance.PlayerSettings.CachePath))
                {
                    Directory.CreateDirectory(VideoSettings.Instance.PlayerSettings.CachePath);
                }
                String result;
                do
                {
                    result = Path.Combine(VideoSettings.Instance.PlayerSettings.CachePath, String.Format("{0}.{1}", downloadCounter++, extention));
                } while (HaveFileInCache(result) || File.Exists(result));
                return result;
            }

            private bool HaveFileInCache(String name)
            {
                // Compares full path strings exactly, letter case included.
                return fileCache.Any(f => f.FileName == name);
            }            

            private void LoadCache()
            {
                // Clearing first means a missing or unreadable description leaves the cache empty.
                fileCache.Clear();
                var path = Path.Combine(VideoSettings.Instance.PlayerSettings.CachePath, CacheDescriptionFile);

                if (!File.Exists(path))
                {
                    return;
                }

                try
                {
                    var formatter = new XmlSerializer(typeof(VideoCacheFileList));
                    using (var stream = new FileStream(path, FileMode.Open))
                    {
                        using (var reader = new StreamReader(stream))
                        {
                            var record = (VideoCacheFileList)formatter.Deserialize(reader);
                            // Entries whose file no longer exists are dropped; a null Files list
                            // throws here and lands in the catch below.
                            foreach (var file in record.Files.Where(f => File.Exists(f.FileName)))
                            {
                                fileCache.Add(file);
                            }
                            SortCache();
                        }
                    }
                }
                catch (Exception e)
                {
                    // Read failures are logged as warnings instead of thrown, so a damaged
                    // description does not stop construction.
                    Log.Warn("Failed read settings from " + path, e);
                }
            }

            private void SaveCacheDescription()
            {
                // FileMode.Create overwrites the existing description; a missing cache folder
                // makes the open throw, which is logged below.
                var path = Path.Combine(VideoSettings.Instance.PlayerSettings.CachePath, CacheDescriptionFile);
                try
                {
                    var xmlSerializer = new XmlSerializer(typeof(VideoCacheFileList));
                    using (var outputStream = new FileStream(path, FileMode.Create))
                    {
                        var list = new VideoCacheFileList
                        {
                            Files = new List<VideoCacheFileInfo>()
                        };
                        // The wrapper is the root type that LoadCache reads back.
                        list.Files.AddRange(fileCache);
                        xmlSerializer.Serialize(outputStream, list);
                    }
                }
                catch (Exception e)
                {
                    Log.Warn("Failed save settings to " + path, e);
                }
            }
        }

        /// <summary>
        /// Root object of cachefiles.xml; Files stays null unless it is set.
        /// </summary>
        [Serializable]
        public class VideoCacheFileList
        {
            private List<VideoCacheFileInfo> files;

            public List<VideoCacheFileInfo> Files
            {
                get
                {
                    return files;
                }
                set
                {
                    files = value;
                }
            }
        }
    }
}
