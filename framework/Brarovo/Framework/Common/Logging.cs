using System;
using log4net;

namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Hands out log4net loggers.
    /// </summary>
    public class LogFactory
    {
        public static readonly LogFactory Instance = new LogFactory();

        public ILog GetLogger(Type type)
        {
            return LogManager.GetLogger(type);
        }
    }

    /// <summary>
    /// A log4net logger for a type, made on first use.
    /// </summary>
    public class LogWrapper
    {
        private readonly LazyObject<ILog> log;

        public LogWrapper(Type type)
        {
            log = new LazyObject<ILog>(() => LogFactory.Instance.GetLogger(type));
        }

        public ILog Log
        {
            get { return log.Value; }
        }
    }
}
