using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;

namespace Brarovo.Framework.Data
{
    /// <summary>
    /// The in-memory store of the server's entities by type and Id; the host puts them in.
    /// </summary>
    public class EntityManager
    {
        public static readonly EntityManager INSTANCE = new EntityManager();

        private readonly object sync = new object();
        private readonly Dictionary<Type, Dictionary<Guid, Entity>> entities = new Dictionary<Type, Dictionary<Guid, Entity>>();

        /// <summary>
        /// Adds the entities, or replaces those stored under the same type and Id.
        /// </summary>
        public void Put(params Entity[] items)
        {
            lock (sync)
            {
                foreach (var item in items)
                {
                    Dictionary<Guid, Entity> byId;
                    if (!entities.TryGetValue(item.GetType(), out byId))
                    {
                        byId = new Dictionary<Guid, Entity>();
                        entities.Add(item.GetType(), byId);
                    }
                    byId[item.Id] = item;
                }
            }
        }

        /// <summary>
        /// The entities of type T and its subtypes.
        /// </summary>
        public List<T> GetAll<T>() where T : Entity
        {
            lock (sync)
            {
                return entities.Where(p => typeof(T).IsAssignableFrom(p.Key))
                    .SelectMany(p => p.Value.Values).Cast<T>().ToList();
            }
        }

        public List<T> GetAllNotDeleted<T>() where T : Entity
        {
            return GetAll<T>().Where(e => !e.Deleted).ToList();
        }

        /// <summary>
        /// The entity, or null when there is none.
        /// </summary>
        public T Get<T>(Guid id) where T : Entity
        {
            lock (sync)
            {
                foreach (var pair in entities.Where(p => typeof(T).IsAssignableFrom(p.Key)))
                {
                    Entity entity;
                    if (pair.Value.TryGetValue(id, out entity))
                        return (T)entity;
                }
                return null;
            }
        }

        public bool Contains<T>(Guid id) where T : Entity
        {
            return Get<T>(id) != null;
        }
    }
}
