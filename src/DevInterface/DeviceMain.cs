/*
 * Base device hooks with pass-through defaults: protocol check, init, connect and disconnect
 * report true, reset does nothing and the UI-flag query returns an empty string, so a device type
 * overrides only the steps it needs.
 */
using MyTool;
using System.Windows.Forms;
using DrariTra;
using GlobeVariable;
using DrariTra.Protocol;

namespace DevInterface
{
    public class DeviceMain
    {
        public int BridgeVersion0 = 0;
        public int BridgeVersion1 = 0;
        public int BridgeVersion2 = 0;
        public int BridgeVersion3 = 0;

        public virtual bool vbCheckProtocol()
        {
            bool boResult = true;
            return boResult;
        }
        public virtual bool vbInit()
        {
            bool boResult = true;
            return boResult;
        }
        public virtual void vfSoftwareReset()
        {
        }
        public virtual bool vbConnect(ref string strErrMessage)
        {
            bool boResult = true;
            return boResult;
        }
        /// <summary>
        /// Disconnect still succeeds by default, but it first resets the shared protocol object in
        /// AppState.Globe.Protocol.
        /// </summary>
        public virtual bool vbDisConnect()
        {
            bool boResult = true;
            AppState.Globe.Protocol.vfProtocolInit();
            return boResult;
        }
        public virtual string vsMainUIChangeFlag(string strKey, string strData)
        {
            string strResult = "";
            return strResult;
        }
    }
}
