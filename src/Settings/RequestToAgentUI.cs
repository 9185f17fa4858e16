/*
 * Fetches data from a video agent while a modal progress dialog is shown. Each static helper
 * appends a command path to the agent URL and calls CallAgentSinc on a fresh instance. That method
 * stores the URL and a RequestToAgent in fields, lets the dialog run DialogDoWork, and then turns
 * the resulting stream into a string, a raw Stream or a deserialized protocol object. The fields
 * are overwritten on every call.
 */
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Brarovo.UI.Common.Controls;
using Brarovo.VideoUtils.Protocol;
using Brarovo.VideoUtils.UI.Properties;

namespace Brarovo.UI.VideoUtils.Settings {
  public class RequestToAgentUI {
    public static VideoConnectionInfoList GetDevicesList(string agentUrl, int miliseconds) {
      var request = new RequestToAgentUI();
      var urlString = agentUrl + ClientCommands.VideoProtocolCmd + ClientCommands.GetDevicesList;
      return request.CallAgentSinc<VideoConnectionInfoList>(urlString, miliseconds);
    }

    public static VersionInfo GetAgentVersion(string agentUrl, int miliseconds) {
      var request = new RequestToAgentUI();
      var urlString = agentUrl + ProtocolInfo.VideoInfo + ProtocolInfo.GetVersion;
      return request.CallAgentSinc<VersionInfo>(urlString, miliseconds);
    }

    public static VideoStorageCfgList GetStorageCfg(string agentUrl, int miliseconds) {
      var request = new RequestToAgentUI();
      var urlString = agentUrl + ClientCommands.StorageCfgCmd;
      return request.CallAgentSinc<VideoStorageCfgList>(urlString, miliseconds);
    }

    public static Stream GetVideostorageFullListAsStream(string agentUrl, int milliseconds) {
      var request = new RequestToAgentUI();
      var urlString = agentUrl + ClientCommands.VideoStorageListCmd;
      // The Stream is handed back unread, so the caller owns it and must read and dispose it.
      return request.CallAgentSinc<Stream>(urlString, milliseconds);
    }

    /// <summary>
    /// Passes -1, so RequestToAgent is built with its parameterless constructor.
    /// </summary>
    public T CallAgentSinc<T>(string urlString) where T : class {
      return CallAgentSinc<T>(urlString, -1);
    }

    public T CallAgentSinc<T>(string urlString, int miliseconds) where T : class {
      // Zero or a negative miliseconds value also selects the parameterless RequestToAgent.
      requestToAgent = miliseconds > 0 ? new RequestToAgent(miliseconds) : new RequestToAgent();

      ready.Reset();
      url = urlString;
      var dialog = new LongTaskDialog {
        Caption = Resources.AgentUpdateUILoadInformation, 
        MessageText = Resources.RequestToAgentUIExchangeWithVideoServer
      };
      dialog.DoWork += DialogDoWork;

      // Blocks until the dialog closes; any result other than OK, such as a cancel, returns null
      // without touching stream.
      var result = dialog.ShowDialog();
      dialog.Dispose();
      if (result != DialogResult.OK) {
        return null;
      }

      // A null stream from ReadSync also ends in null.
      if (stream != null) {
        if (typeof (T) == typeof (string)) {
          // Disposing the reader also disposes the underlying stream, so nothing is left open for
          // string results.
          using (var reader = new StreamReader(stream)) {
            return (T) (object) reader.ReadToEnd();
          }
        }
        if (typeof (T) == typeof (Stream)) {
          return (T) (object) stream;
        }
        // Every T other than string or Stream goes through ProtocolHelper.Deserialize.
        return ProtocolHelper.Deserialize<T>(stream);
      }
      return null;
    }                  

    private void DialogDoWork(object sender, DoWorkEventArgs e) {
      // worker is null when sender is not a BackgroundWorker; ReadSync receives it either way.
      var worker = sender as BackgroundWorker;
      stream = requestToAgent.ReadSync(url, worker);
      ready.Set();
    }
    
    private readonly EventWaitHandle ready = new AutoResetEvent(false);
    private Stream stream;
    private string url;
    private RequestToAgent requestToAgent;
  }
}
