/*
 * The framework's own exception type, thrown with or without a message.
 */
using System;

namespace Brarovo.Framework.Common
{
    public class BrarovoException : Exception
    {
        public BrarovoException()
        {
        }

        public BrarovoException(string message)
            : base(message)
        {
        }
    }
}
