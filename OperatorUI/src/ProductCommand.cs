/*
 * Loads one product command from a registry key: the last segment of the key name is the command
 * ID, and each value maps a numeric locale ID to a description. A non-numeric value name or a
 * repeated locale ID makes Load return null.
 */
using Microsoft.Win32;
using RALMEFEN.Utils;
using System;
using System.Collections.Generic;
using System.Threading;

namespace OperatorUI
{
  public class ProductCommand
  {
    private int m_CommandID = -1;
    public int CommandID
    {
      get
      {
        return m_CommandID;
      }
    }

    private Dictionary<int, String> m_Localization = new Dictionary<int, String>();
    /// <summary>
    /// Prefers the text for the current UI culture's LCID, falls back to the first stored entry,
    /// and returns an empty string when none were loaded.
    /// </summary>
    public String CommandDescription
    {
      get
      {
        int LCID = Thread.CurrentThread.CurrentUICulture.LCID;
        if (m_Localization.ContainsKey(LCID))
        {
          return m_Localization[LCID];
        }
        foreach (String descr in m_Localization.Values)
        {
          return descr;
        }
        return "";
      }
    }
    public static ProductCommand Load(RegistryKey path)
    {
      ProductCommand result = new ProductCommand();
      try
      {
        Int32 Index = path.Name.LastIndexOf('\\');
        String idStr = (Index >= 0) && (Index + 1 < path.Name.Length) ? path.Name.Substring(Index + 1) : null;
        result.m_CommandID = int.Parse(idStr);
        String[] LCIDs = path.GetValueNames();
        if (LCIDs != null)
        {
          foreach (String LCIDStr in LCIDs)
          {
            result.m_Localization.Add(int.Parse(LCIDStr), (String)path.GetValue(LCIDStr));
          }
        }
      }
      catch
      {
        result = null;
      }
      return result;
    }
  }
}
