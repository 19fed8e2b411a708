using System;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace TouchScreenSwitchUtility
{
    /// <summary>
    /// Reads the touch panel's HID input reports in the background to notice when the device is
    /// lost, and then has MainForm search for it again.
    /// </summary>
    public class HIDDevice
    {
        // Used where the registry holds no value.
        private const int DEFAULT_ERROR_COUNTER_MAX = 10;
        private const int DEFAULT_COUNTER_RESET_TIME = 60;

        // Large enough for any input report of the device; a read returns one report.
        private const int REPORT_BUFFER_SIZE = 1024;

        /// <summary>Read errors since the last quiet spell.</summary>
        public int ErrorCounter;
        /// <summary>Set once the device counts as lost; it ends the reading.</summary>
        public bool StopFlag;

        /// <summary>Gives the device path of a HID interface, or an empty string.</summary>
        public static string GetDevicePath(IntPtr hDevInfo, ref Win32Usb.DeviceInterfaceData deviceInterfaceData)
        {
            uint requiredSize = 0;
            // The first call only gives the size of the detail.
            Win32Usb.SetupDiGetDeviceInterfaceDetail(hDevInfo, ref deviceInterfaceData, IntPtr.Zero, 0, ref requiredSize, IntPtr.Zero);
            if (requiredSize == 0)
            {
                return string.Empty;
            }

            IntPtr detail = Marshal.AllocHGlobal((int)requiredSize);
            try
            {
                // cbSize is the size of the fixed part: a DWORD and one character, padded to 8
                // bytes in a 64-bit process. The path follows the DWORD.
                Marshal.WriteInt32(detail, IntPtr.Size == 8 ? 8 : 4 + Marshal.SystemDefaultCharSize);
                if (!Win32Usb.SetupDiGetDeviceInterfaceDetail(hDevInfo, ref deviceInterfaceData, detail, requiredSize, ref requiredSize, IntPtr.Zero))
                {
                    return string.Empty;
                }
                return Marshal.PtrToStringAuto(new IntPtr(detail.ToInt64() + 4));
            }
            finally
            {
                Marshal.FreeHGlobal(detail);
            }
        }

        /// <summary>Opens the device and starts reading its input reports in the background.</summary>
        public void Initialise(string devicePath)
        {
            SafeFileHandle handle = Win32Usb.CreateFile(devicePath, Win32Usb.GENERIC_READ, Win32Usb.FILE_SHARE_READ | Win32Usb.FILE_SHARE_WRITE, IntPtr.Zero, Win32Usb.OPEN_EXISTING, 0, IntPtr.Zero);
            Thread reader = new Thread(ReadReports);
            reader.IsBackground = true;
            reader.Start(handle);
        }

        private void ReadReports(object handle)
        {
            int errorCounterMax = ReadSetting(RegistryAccess.KEYNAME_ERROR_COUNTER_MAX, DEFAULT_ERROR_COUNTER_MAX);
            // In seconds.
            int counterResetTime = ReadSetting(RegistryAccess.KEYNAME_COUNTER_RESET_TIME, DEFAULT_COUNTER_RESET_TIME);
            byte[] report = new byte[REPORT_BUFFER_SIZE];
            DateTime lastError = DateTime.Now;
            uint read;

            using (SafeFileHandle device = (SafeFileHandle)handle)
            {
                // The first read comes before the first look at StopFlag, which FindDevice clears
                // only after Initialise.
                do
                {
                    if (Win32Usb.ReadFile(device, report, (uint)report.Length, out read, IntPtr.Zero))
                    {
                        if ((DateTime.Now - lastError).TotalSeconds > counterResetTime)
                        {
                            ErrorCounter = 0;
                        }
                    }
                    else
                    {
                        lastError = DateTime.Now;
                        if (++ErrorCounter > errorCounterMax)
                        {
                            StopFlag = true;
                        }
                    }
                } while (!StopFlag);
            }

            // The device is lost: search again on this thread, away from the UI thread.
            MainForm.FindDevice(true);
        }

        /// <summary>Reads a setting under HKEY_CURRENT_USER_TSCP; unset (-1) gives the default.</summary>
        private static int ReadSetting(string keyName, int defaultValue)
        {
            int value = RegistryAccess.GetValue(RegistryAccess.HKEY_CURRENT_USER_TSCP, keyName);
            return value < 0 ? defaultValue : value;
        }
    }
}
