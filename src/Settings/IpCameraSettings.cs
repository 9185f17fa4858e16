/*
 * Carries one IP camera's connection and capture parameters as plain get/set properties over
 * private fields, so XmlSerializer can round-trip it inside the VideoSettings camera list. Nothing
 * here checks or limits the values.
 */
using System;

namespace Brarovo.UI.VideoUtils.Settings {
  [Serializable]
  public class IPCameraSettings {
    private Guid cameraId;
    private String url;
    private int width;
    private int height;
    private int fps;
    private int compression;
    private String login;
    private String password;
    /// <summary>
    /// On load VideoSettings replaces a null or empty Model with the Axis driver constant, so files
    /// written without this element still get a driver.
    /// </summary>
    private String model;
    /// <summary>
    /// Nullable, so unlike the int fields it can stay null instead of defaulting to 0.
    /// </summary>
    private int? stream;
    /// <summary>
    /// Starts true, so a new object, or one read from XML that lacks this element, has sound on.
    /// </summary>
    private bool sound = true;

    public Guid CameraId {
      get {
        return cameraId;
      }
      set {
        cameraId = value;
      }
    }

    public String Url {
      get {
        return url;
      }
      set {
        url = value;
      }
    }

    public int Width {
      get {
        return width;
      }
      set {
        width = value;
      }
    }

    public int Height {
      get {
        return height;
      }
      set {
        height = value;
      }
    }

    public int Fps {
      get {
        return fps;
      }
      set {
        fps = value;
      }
    }

    public int Compression {
      get {
        return compression;
      }
      set {
        compression = value;
      }
    }

    public String Login {
      get {
        return login;
      }
      set {
        login = value;
      }
    }

    public String Password {
      get {
        return password;
      }
      set {
        password = value;
      }
    }

    public String Model {
      get {
        return model;
      }
      set {
        model = value;
      }
    }

    public int? Stream {
      get {
        return stream;
      }
      set {
        stream = value;
      }
    }

    public bool Sound {
      get {
        return sound;
      }
      set {
        sound = value;
      }
    }
  }
}
