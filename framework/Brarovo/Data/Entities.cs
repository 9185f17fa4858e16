using System;
using System.Collections.Generic;

namespace Brarovo.Data
{
    /// <summary>
    /// An object of the central server, known by its Id.
    /// </summary>
    public abstract class Entity
    {
        public Guid Id { get; set; }
        public bool Deleted { get; set; }
    }

    /// <summary>
    /// A device that an agent serves.
    /// </summary>
    public class AgentDevice : Entity
    {
        public string NameLocal { get; set; }

        public override string ToString()
        {
            return NameLocal;
        }
    }

    public class Camera : AgentDevice
    {
        public Camera()
        {
            SpyDevices = new List<Terminal>();
        }

        /// <summary>
        /// The agent that records this camera; null when it has none.
        /// </summary>
        public Guid? AgentId { get; set; }

        /// <summary>
        /// The terminals that watch this camera.
        /// </summary>
        public List<Terminal> SpyDevices { get; set; }
    }

    public class Terminal : Entity
    {
        public string FriendlyName { get; set; }
        public bool Anonymous { get; set; }

        public override string ToString()
        {
            return FriendlyName;
        }
    }

    /// <summary>
    /// A video agent and the network addresses it answers on.
    /// </summary>
    public class Agent : Entity
    {
        public Agent()
        {
            Addresses = new List<string>();
        }

        public List<string> Addresses { get; set; }
    }
}
