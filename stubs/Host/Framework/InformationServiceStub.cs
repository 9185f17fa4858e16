// Stand-in for the central server's information service: answers an agent's clock delta from what the host registered.
using System;
using System.Collections.Concurrent;

namespace Brarovo.Framework
{
    /// <summary>Set it as ServiceClientFactory.InformationService; register deltas with SetAgentDelta.</summary>
    public class InformationServiceStub : IInformationService
    {
        private readonly ConcurrentDictionary<Guid, long> deltas = new ConcurrentDictionary<Guid, long>();

        /// <summary>The agent's clock delta in seconds, as the server holds it.</summary>
        public void SetAgentDelta(Guid agentId, long delta)
        {
            deltas[agentId] = delta;
        }

        /// <summary>The registered delta, 0 for an agent without one.</summary>
        public ServiceCall<long> GetAgentDelta(Guid agentId)
        {
            return new ServiceCall<long>(() =>
            {
                long delta;
                return deltas.TryGetValue(agentId, out delta) ? delta : 0;
            });
        }
    }
}
