/*
 * Gives typed access to two bitmaps embedded in the assembly under TXPWTool.Properties.Resources,
 * through one ResourceManager that is created on first use and shared by both properties.
 */
namespace TXPWTool.Properties
{
    /// <summary>
    /// The images of Resources.resx, read through one ResourceManager.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Built only on the first request and then reused, so every bitmap lookup goes
                // through the same manager.
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("TXPWTool.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap Actions_player_play_icon
        {
            // GetObject gives null for a name that is not in the resources, and this property then
            // returns null; an entry that is not a Bitmap throws on the cast.
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Actions_player_play_icon"); }
        }

        internal static System.Drawing.Bitmap Actions_process_stop_icon
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Actions_process_stop_icon"); }
        }
    }
}
