/*
 * Resolves and caches, per agent id, the address, port and clock delta used to reach that agent's
 * video service. Addresses come from the agent's stored AgentAddressSettings: the agent entity's
 * first address in automatic mode, the host and port of a manual URL, or the server address. Each
 * lookup checks a cached address with a 100 ms ping and resolves it again when it does not answer.
 * When an agent has several addresses, a background task pings them all and moves the cached entry
 * to the fastest one that also answers a storage configuration request. Clear drops all cached
 * entries, deltas included.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using log4net;
using Brarovo.Common;
using Brarovo.Data;
using Brarovo.Framework;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;
using Brarovo.UI.Common;
using Brarovo.VideoUtils.Protocol;
using Brarovo.Common.Extensions;

namespace Brarovo.UI.VideoUtils.Settings
{
    public static class AgentHelper
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(AgentHelper));
        /// <summary>
        /// Port for the automatic and server modes; a manual URL supplies its own.
        /// </summary>
        private const int VideoServerPort = 8081;

        /// <summary>
        /// Shared by callers on any thread and by the background address search, which writes
        /// Address into entries already stored here.
        /// </summary>
        private static readonly ConcurrentDictionary<Guid, AgentUrlInfo> AgentInfos = new ConcurrentDictionary<Guid, AgentUrlInfo>();

        public static string GetAgentUrl(Guid agentId)
        {
            var agentUrlInfo = GetAgentInfo(agentId);
            if (agentUrlInfo == null)
                return null;

            // The URL is null when the entry ends up with an empty address.
            return agentUrlInfo.GetUrl();
        }

        public static void Clear()
        {
            AgentInfos.Clear();
        }

        public static long GetAgentDelta(Guid agentId)
        {
            var info = GetAgentInfo(agentId);
            if (info == null)
                return 0;
            // The delta is fetched once per cached entry. A failed UI-thread call leaves it null,
            // so the next call asks again, and 0 is returned in the meantime.
            if (!info.Delta.HasValue)
            {
                // Off the UI thread the service is called synchronously; on the UI thread the call
                // goes through an AsyncCallHelper bound to the main form.
                if (MainFormInstance.MainForm.InvokeRequired)
                {
                    info.Delta = ServiceClientFactory.InformationService.GetAgentDelta(agentId).CallSync();
                }
                else
                {
                    var helper = new AsyncCallHelper<long>(MainFormInstance.MainForm);
                    var call = ServiceClientFactory.InformationService.GetAgentDelta(agentId);
                    if (helper.Call(call))
                    {
                        info.Delta = helper.Value;
                    }
                }
            }

            return info.Delta.GetValueOrDefault();
        }

        public class AgentUrlInfo
        {
            public string Address { get; set; }
            public int Port { get; set; }
            public long? Delta { get; set; }

            public string GetUrl()
            {
                return MakeVideoServiceUrl(Address, Port);
            }
        }

        private static AgentUrlInfo GetAgentInfo(Guid agentId)
        {
            AgentUrlInfo info;
            // Two threads can both miss here. The thread whose TryAdd fails returns its own entry,
            // which later lookups never see.
            if (!AgentInfos.TryGetValue(agentId, out info))
            {
                info = new AgentUrlInfo();
                CalculateAddress(info, GetSettings(agentId));
                Log.Info("Set Agent url: " + info.GetUrl() + ", for agent: " + agentId.ToString());

                if (!AgentInfos.TryAdd(agentId, info))
                {
                    Log.Debug("Failed to store AgentUrlInfo for agent: " + agentId.ToString());
                }
            }
            else if (!PingAddress(info.Address, 100).HasValue) // сброс адреса так как он не доступен. читай комментарии в PingAddres
            {
                // A cached address that does not answer a 100 ms ping is cleared, so the block
                // below resolves it again; every lookup of a cached entry pays for this ping.
                info.Address = string.Empty;
            }

            // Also covers a new entry whose first resolution failed and left the address empty.
            if (string.IsNullOrEmpty(info.Address))
            {
                CalculateAddress(info, GetSettings(agentId));
                Log.Info("Set Agent url: " + info.GetUrl() + ", for agent: " + agentId.ToString());
            }
            return info;
        }

        public static bool UpdateAddress(Guid agentId, AgentAddressSettings settings)
        {
            var info = GetAgentInfo(agentId);
            // Clearing the address first makes automatic mode take the agent's first address again
            // instead of keeping the current one. True means resolution did not fail.
            info.Address = string.Empty;
            var address = CalculateAddress(info, GetSettings(agentId));
            Log.Info("Set Agent url: " + info.GetUrl() + ", for agent: " + agentId.ToString());
            return address != null;
        }

        public static string CalculateUrl(AgentAddressType type, Guid agentId, string manualUrl)
        {
            var info = GetAgentInfo(agentId);
            // An empty manualUrl also empties the cached address, so automatic mode resolves again
            // from the agent entity. In manual mode the empty URL makes Uri throw, so the address
            // stays empty and the returned URL is null.
            if (string.IsNullOrEmpty(manualUrl))
                info.Address = manualUrl;
            CalculateAddress(info, type, agentId, manualUrl);
            return info.GetUrl();
        }

        public static string CalculateAddress(AgentUrlInfo info, AgentAddressSettings settings)
        {
            return CalculateAddress(info, settings.AgentAddressType, settings.AgentId, settings.ManualUrl);
        }

        /// <summary>
        /// The entry is changed in place. Any exception, such as a malformed manual URL or an
        /// unknown type, is logged and gives null.
        /// </summary>
        public static string CalculateAddress(AgentUrlInfo info, AgentAddressType type, Guid agentId, string manualUrl)
        {
            try
            {
                Agent agent;
                switch (type)
                {
                    case AgentAddressType.Automatic:
                        // An address already set, for instance by the background search, is kept;
                        // only an empty one is looked up.
                        if (string.IsNullOrEmpty(info.Address))
                        {
                            string firstAddress = null;
                            agent = agentId == Guid.Empty ? null : EntityManager.INSTANCE.Get<Agent>(agentId);
                            if (agent != null)
                            {
                                firstAddress = agent.Addresses.FirstOrDefault();
                                if (agent.Addresses.Count > 1) // слишком долго пинговать адреса, сделаем это в отдельном треде
                                {
                                    Task.Factory.StartNew(() => SearchForFastAgentAddress(agentId, agent.Addresses));
                                }
                            }
                            if (!String.IsNullOrEmpty(firstAddress))
                            {
                                info.Address = firstAddress;
                            }
                        }
                        if (string.IsNullOrEmpty(info.Address))
                        {
                            Log.Error("Agent address is null!!!");
                            // Fallback that lets a URL always be built; it then points at this
                            // machine.
                            info.Address = "127.0.0.1";
                        }
                        info.Port = VideoServerPort;

                        break;
                    case AgentAddressType.Manual:
                        Uri uri = new Uri(manualUrl);

                        info.Address = uri.Host;
                        info.Port = uri.Port;
                        break;
                    case AgentAddressType.ServerRMS:
                        info.Address = Config.ServerAddr;
                        info.Port = VideoServerPort;
                        break;

                    default:
                        throw new NotSupportedException();
                }
            }
            catch (Exception e)
            {
                Log.Error("Failed Calulate url", e);
                return null;
            }
            return info.Address;
        }

        public static IEnumerable<Guid> GetAllAgentsWithVideo()
        {
            // A set, so an agent with several cameras appears once; cameras without an agent
            // contribute whatever GetValueOrFakeDefault returns.
            var ids = new HashSet<Guid>();

            foreach (var item in EntityManager.INSTANCE.GetAllNotDeleted<Camera>())
            {
                ids.Add(item.AgentId.GetValueOrFakeDefault());
            }
            return ids;
        }

        private static AgentAddressSettings GetSettings(Guid agentId)
        {
            var settings =
                VideoSettings.Instance.AgentAddressSettingses.FirstOrDefault(s => s.AgentId == agentId);
            // Missing settings are created for the agent and saved at once, so the first lookup
            // has a side effect.
            if (settings == null)
            {
                settings = new AgentAddressSettings(agentId);
                VideoSettings.Instance.AgentAddressSettingses.Add(settings);
                VideoSettings.Save();
            }

            return settings;
        }


        private static void SearchForFastAgentAddress(Guid agentId, IEnumerable<string> addresses)
        {
            if (addresses == null)
                return;

            //получим время для каждого адреса
            long fastTime = -1;
            string fastAddress = null;

            foreach (var address in addresses)
            {
                // Each ping may wait up to a second, so an agent with many unreachable addresses
                // keeps this task busy for several seconds.
                var time = PingAddress(address, 1000);
                // Skips unreachable addresses and any not strictly faster than the best so far;
                // fastTime -1 means nothing accepted yet.
                if (!time.HasValue || (fastTime >= 0 && fastTime <= time.Value)) continue;
                // если мы имеем лучшее для этого адреса время, 
                // то проверим так же, что бы camerapacket указывал на этот же адрес
                var testRequest = new RequestToAgent(1000);

                // A faster address with no storage configuration reply is skipped without changing
                // the best time. Example: A at 5 ms and B at 3 ms both answering gives B; if B
                // does not answer, A stays.
                if (testRequest.ReadSync<VideoStorageCfgList>(MakeVideoServiceUrl(address, VideoServerPort) + ClientCommands.StorageCfgCmd) == null)
                    continue;

                fastTime = time.Value;
                fastAddress = address;
            }

            // установим ускоренный адрес если есть
            AgentUrlInfo urlInfo;
            // Only an entry already in the cache is updated, so a search that outlives Clear
            // leaves no result.
            if (!String.IsNullOrEmpty(fastAddress) && AgentInfos.TryGetValue(agentId, out urlInfo))
            {
                urlInfo.Address = fastAddress;
                Log.Info(String.Format("Using '{0}' address for agent {1} with roundtrip time {2} ms", fastAddress, agentId, fastTime));
            }
        }

        private static string MakeVideoServiceUrl(string address, int port)
        {
            if (string.IsNullOrEmpty(address))
                return null;
            return new UriBuilder("http", address, port).ToString().TrimEnd('/');
        }

        private static long? PingAddress(string address, int timeout = 100)
        {
            if (string.IsNullOrEmpty(address))
                return null;

            try
            {
                using (var ping = new Ping())
                {
                    var reply = ping.Send(address, timeout);
                    // Gives the round trip time in milliseconds. Any status other than Success, or
                    // an exception such as an unresolvable name, gives null.
                    if (reply != null && reply.Status == IPStatus.Success)
                    {
                        return reply.RoundtripTime;
                    }
                }
            }
            catch (Exception e)
            {
                Log.Debug(String.Format("Exception while pinging address {0}: {1}", address, e.Message));
            }
            // при ошибке пинга вернет null и будет считать что адрес недоступен
            // ВНИМАНИЕ!!! 
            // он может быть недоступен именно в данный момент или в ближайшее время, 
            // поэтому необходимо сбрасывать адрес(адреса) когда он недоступен
            return null;
        }
    }
}
