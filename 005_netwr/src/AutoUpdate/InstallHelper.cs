/*
 * Provides a method that takes an IWin32Window and has an empty body, so calling it changes
 * nothing.
 */
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace AutoUpdate
{
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Only used in call to velrolor.HandleTable")]
    internal class InstallHelper
    {
        public void DelegateRedrawMenu(IWin32Window mainWindow)
        {
        }
    }
}
