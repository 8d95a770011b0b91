// Launcher for the stand-in bridge: plugs IxbenixBridgeDevice in as the program's HID handle,
// then starts the program as it starts on its own.
using System;
using GlobeVariable;

namespace IxbenixBridge
{
    public static class Launcher
    {
        [STAThread]
        public static void Main()
        {
            AppState.Globe.HIDHandle = new IxbenixBridgeDevice();
            global::TXPWTool.Program.Main();
        }
    }
}
