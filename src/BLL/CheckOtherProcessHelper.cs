/*
 * Holds a method that reads the current process's name into a local, and a private import of the
 * Win32 GetForegroundWindow function.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace BalancePubLib.BLL
{
   public class CheckOtherProcessHelper
    {
        public void JudgeCurrentFormIsActive()
        {
            string processName = Process.GetCurrentProcess().ProcessName;
        }

        [DllImport("user32.dll", EntryPoint="GetForegroundWindow")]
        private static extern IntPtr GetForegroundWindow();
    }
}
