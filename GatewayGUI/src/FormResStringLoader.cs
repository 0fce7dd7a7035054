/*
 * Looks up localized strings by key from one fixed embedded resource set, falling back to the key
 * itself so callers always get a displayable string.
 */
using System;
using System.Text;
using System.Resources;
using System.Reflection;

namespace GatewayGUI
{
    public class FormResStringLoader
    {
        static ResourceManager _ResourceManager;

        public static string LoadString(string tag)
        {
            lock (_LoadLock)
            {
                // The manager is built once, on the first call, inside the lock so concurrent
                // first calls never create two.
                if (_ResourceManager == null)
                {
                    _ResourceManager = new ResourceManager("GatewayGUI.FormVoIPChannelSettingsGrid", Assembly.GetExecutingAssembly());
                }

                try
                {
                    var s = _ResourceManager.GetString(tag);
                    return s == null ? tag : s;
                }
                catch (Exception)
                {
                    return tag;
                }

            }
        }

        static object _LoadLock = new System.Object();
    }
}
