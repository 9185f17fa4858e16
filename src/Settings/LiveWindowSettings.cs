/*
 * Records where a live video window for a camera sat on screen (location, size, window state)
 * together with the camera's id and URL, with value equality over all five properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Brarovo.UI.VideoUtils.Settings {
  [Serializable]
  public class LiveWindowSettings {
    public Guid CameraId { get; set; }
    public String CameraUrl { get; set; }
    public Point WindowLocation { get; set; }
    public Size WindowSize { get; set; }
    public FormWindowState WindowState { get; set; }

    /// <summary>
    /// The as-cast makes null or any object that is not a LiveWindowSettings yield false; strings
    /// compare by value with ==, so two null URLs count as equal.
    /// </summary>
    public override bool Equals(object obj) {
      var settings = obj as LiveWindowSettings;
      if (settings == null) {
        return false;
      }
      return CameraId == settings.CameraId && CameraUrl == settings.CameraUrl && WindowLocation.Equals(settings.WindowLocation) && WindowSize.Equals(settings.WindowSize) && WindowState.Equals(settings.WindowState);
    }

    /// <summary>
    /// A null CameraUrl counts as 0. Equal objects have equal hashes because every field is
    /// combined.
    /// </summary>
    public override int GetHashCode() {
      return CameraId.GetHashCode() ^ (CameraUrl != null ? CameraUrl.GetHashCode() : 0) ^ WindowLocation.GetHashCode() ^ WindowSize.GetHashCode() ^ WindowState.GetHashCode();
    }
  }
}
