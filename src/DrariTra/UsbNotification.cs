using System;
using System.Runtime.InteropServices;

namespace DrariTra
{
    /// <summary>
    /// Device change codes carried in the wParam of WM_DEVICECHANGE.
    /// </summary>
    public enum DBT
    {
        DBT_DEVICEARRIVAL = 0x8000,
        DBT_DEVICEREMOVECOMPLETE = 0x8004,
    }

    /// <summary>
    /// Registers a window for WM_DEVICECHANGE messages about HID interfaces.
    /// </summary>
    public class UsbNotification
    {
        private const int DBT_DEVTYP_DEVICEINTERFACE = 5;
        private static readonly Guid GuidDevinterfaceHID = new Guid("4D1E55B2-F16F-11CF-88CB-001111000030");

        [StructLayout(LayoutKind.Sequential)]
        private struct DevBroadcastDeviceinterface
        {
            public int Size;
            public int DeviceType;
            public int Reserved;
            public Guid ClassGuid;
            public short Name;
        }

        public static void RegisterUsbDeviceNotification(IntPtr windowHandle)
        {
            DevBroadcastDeviceinterface dbi = new DevBroadcastDeviceinterface
            {
                DeviceType = DBT_DEVTYP_DEVICEINTERFACE,
                ClassGuid = GuidDevinterfaceHID,
            };
            dbi.Size = Marshal.SizeOf(dbi);
            IntPtr buffer = Marshal.AllocHGlobal(dbi.Size);
            Marshal.StructureToPtr(dbi, buffer, true);
            // Windows copies the filter, so the buffer is freed at once.
            RegisterDeviceNotification(windowHandle, buffer, 0);
            Marshal.FreeHGlobal(buffer);
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr RegisterDeviceNotification(IntPtr recipient, IntPtr notificationFilter, int flags);
    }
}
