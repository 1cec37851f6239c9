/*
 * Runs a delegate on a control's UI thread, using a blocking Invoke when the caller is on another
 * thread.
 */
using System.Windows.Forms;

namespace CardPrint.Core
{
    public static class ControlInvoker
    {
        /// <summary>Runs method on the control's thread.</summary>
        public static void Invoke(Control control, MethodInvoker method)
        {
            if (control.InvokeRequired) control.Invoke(method);
            else method();
        }
    }
}
