/*
 * Declares user32 functions for working with a window's system menu: getting it, showing it as a
 * popup, enabling or disabling its items, and posting messages. These are only declarations, so
 * callers must pass valid window and menu handles.
 */
using System;
using System.Runtime.InteropServices;

namespace WpfStyleableWindow.StyleableWindow
{
    /// <summary>
    /// Native Win32 Methods
    /// </summary>

    internal static class NativeMethods
    {
        /// <summary>
        /// SetLastError lets callers read the Win32 error code through Marshal.GetLastWin32Error
        /// after a failure.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetSystemMenu", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll", EntryPoint = "TrackPopupMenuEx")]
        internal static extern int TrackPopupMenuEx(IntPtr hmenu, uint fuFlags, int x, int y, IntPtr hwnd, IntPtr lptpm);

        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        internal static extern IntPtr PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "EnableMenuItem")]
        internal static extern bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);
    }
}
