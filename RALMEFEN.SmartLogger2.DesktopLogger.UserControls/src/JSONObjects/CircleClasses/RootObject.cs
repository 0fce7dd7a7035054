/*
 * A two-level tree of named, colored groups holding App children that each carry a name and size.
 */
using System.Collections.Generic;

namespace RALMEFEN.SmartLogger2.DesktopLogger.UserControls.JSONObjects.CircleClasses
{
    class Group
    {
        public string name { get; set; }
        public string color { get; set; }
        public List<App> children { get; set; }
    }

    class App
    {
        public string name { get; set; }
        public long size { get; set; }
    }
}
