using System;

namespace Brarovo.Framework
{
    /// <summary>
    /// The central server's information service.
    /// </summary>
    public interface IInformationService
    {
        /// <summary>
        /// The call that gives the agent's clock delta in seconds.
        /// </summary>
        ServiceCall<long> GetAgentDelta(Guid agentId);
    }

    /// <summary>
    /// A prepared call to a service; it runs when CallSync is called or through AsyncCallHelper.
    /// </summary>
    public class ServiceCall<T>
    {
        private readonly Func<T> call;

        public ServiceCall(Func<T> call)
        {
            this.call = call;
        }

        public T CallSync()
        {
            return call();
        }
    }

    /// <summary>
    /// The services of the central server, set by the host.
    /// </summary>
    public static class ServiceClientFactory
    {
        public static IInformationService InformationService { get; set; }
    }
}
