using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brarovo.Framework;
using Brarovo.Framework.Common;
using log4net;

namespace Brarovo.UI.Common
{
    /// <summary>
    /// Runs a service call off the UI thread while the UI keeps handling its messages.
    /// </summary>
    public class AsyncCallHelper<T>
    {
        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(AsyncCallHelper<T>));
        private readonly Control control;

        public AsyncCallHelper(Control control)
        {
            this.control = control;
        }

        /// <summary>
        /// The result of the last successful call.
        /// </summary>
        public T Value { get; private set; }

        /// <summary>
        /// True with Value set when the call succeeded; false, after logging, when it failed.
        /// </summary>
        public bool Call(ServiceCall<T> call)
        {
            var waitCursor = control != null && !control.IsDisposed;
            if (waitCursor)
                control.UseWaitCursor = true;
            try
            {
                var task = Task.Run(() => call.CallSync());
                while (!task.Wait(20))
                {
                    Application.DoEvents();
                }
                Value = task.Result;
                return true;
            }
            catch (Exception e)
            {
                var inner = e is AggregateException ? e.InnerException : e;
                Log.Error("Service call failed", inner);
                return false;
            }
            finally
            {
                if (waitCursor && !control.IsDisposed)
                    control.UseWaitCursor = false;
            }
        }
    }
}
