/*
 * Holds one agent's address choice: its Guid, an AgentAddressType and an optional manual URL.
 * VideoSettings keeps a list of these and adds one for each newly found agent through the Guid
 * constructor, which leaves the type at its default and the URL null.
 */
using System;

namespace Brarovo.UI.VideoUtils.Settings {
  [Serializable]
  public class AgentAddressSettings {
    private Guid agentId;
    private AgentAddressType agentAddressType;
    private string manualUrl;

    public AgentAddressSettings() {
    }

    public AgentAddressSettings(Guid agentId) {
      this.agentId = agentId;
    }

    /// <summary>
    /// Copies all three values through the properties; a null settings argument throws
    /// NullReferenceException on the first read.
    /// </summary>
    public AgentAddressSettings(AgentAddressSettings settings) {
      agentId = settings.AgentId;
      agentAddressType = settings.AgentAddressType;
      manualUrl = settings.ManualUrl;
    }    

    public Guid AgentId {
      get {
        return agentId;
      }
      set {
        agentId = value;
      }
    }

    public AgentAddressType AgentAddressType {
      get {
        return agentAddressType;
      }
      set {
        agentAddressType = value;
      }
    }

    public string ManualUrl {
      get {
        return manualUrl;
      }
      set {
        manualUrl = value;
      }
    }
  }
}
