/*
 * Adds Excute to Dispatcher, running an action synchronously through Dispatcher.Invoke on the
 * dispatcher's thread.
 */
using System;

namespace Kingdee.K3.Setup.UI
{
    public static class DispatcherEx
    {
        public static void Excute(this System.Windows.Threading.Dispatcher dispatcher, Action action, params object[] args)
        {
            dispatcher.Invoke(action, args);
        }
    }
}
