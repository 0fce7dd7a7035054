/*
 * Reads optional external products from the registry: each subkey under a given path that is named
 * by a GUID becomes a Product with an executable path and integer-numbered commands loaded through
 * ProductCommand.Load. Tool keys of the form ProductExtention:guid:number link toolbar tools to a
 * product command; CreateToolKey builds them and ParseToolKey resolves them back. ExecCommand
 * hands a command to the product by writing it to a file in the user's application data folder and
 * starting the executable with that file's path. DebugEnable is a process-wide flag read once from
 * the registry and cached.
 */
using Microsoft.Win32;
using RALMEFEN.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace OperatorUI
{
  public class Product
  {
    private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;
    private static Object lock_DebugEnable = new Object();
    /// <summary>
    /// -1 means not yet read; after the first DebugEnable call it holds 0 or 1.
    /// </summary>
    private static int m_DebugEnable = -1;
    /// <summary>
    /// True only if a value named exactly DebugEnable, compared case-sensitively, exists under the
    /// Integrations key; its data is ignored. The first read sets m_DebugEnable to 0 before using
    /// the key. A missing key makes GetValueNames throw on null, which is caught, so that case and
    /// any other error cache false for the life of the process.
    /// </summary>
    public static Boolean DebugEnable
    {
      get
      {
        lock (lock_DebugEnable)
        {
          if (m_DebugEnable == -1)
          {
            try
            {
              RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ValdeZo\SmartLogger2\Integrations", false);
              using (key)
              {
                m_DebugEnable = 0;
                string[] Names = key.GetValueNames();
                if ((Names != null) && (Names.Length > 0))
                {
                  foreach (string Name in Names)
                  {
                    if (String.Compare(Name, "DebugEnable", false) == 0)
                    {
                      m_DebugEnable = 1;
                      break;
                    }
                  }
                }
              }
            }
            catch
            {

            }
          }
        }
        return (m_DebugEnable != 0);
      }
    }

    private Guid m_ProductID = Guid.Empty;
    public Guid ProductID
    {
      get
      {
        return m_ProductID;
      }
    }

    private String m_ExecPath = "";
    public String ExecPath
    {
      get
      {
        return m_ExecPath;
      }
    }

    private List<ProductCommand> m_Commands = new List<ProductCommand>();
    public List<ProductCommand> Commands
    {
      get
      {
        return m_Commands;
      }
    }

    /// <summary>
    /// Returns an empty list when the key is missing and skips subkeys whose names are not GUIDs or
    /// whose Load returns null. Returns null if opening or enumerating the key throws.
    /// </summary>
    public static List<Product> LoadProducts(string path)
    {
      List<Product> result = new List<Product>();
      try
      {
        RegistryKey regKey = Registry.LocalMachine.OpenSubKey(path, false);
        using (regKey)
        {
          if (regKey != null)
          {
            string[] ExtentionNames = regKey.GetSubKeyNames();
            if (ExtentionNames != null)
            {
              foreach (String ExtentionName in ExtentionNames)
              {
                Guid ProdId;
                if (Guid.TryParse(ExtentionName, out ProdId))
                {
                  RegistryKey extKey = regKey.OpenSubKey(ExtentionName, false);
                  using (extKey)
                  {
                    Product prod = Product.Load(extKey);
                    if (prod != null)
                    {
                      result.Add(prod);
                    }
                  }
                }
              }
            }
          }
        }
      }
      catch
      {
        result = null;
      }
      return result;
    }

    /// <summary>
    /// The product ID is the last segment of the key name; a name with no usable segment gives
    /// null, Guid.Parse throws and Load returns null, as it does on any other error. Subkeys with
    /// integer names become commands, others are ignored, and commands whose Load returns null are
    /// dropped.
    /// </summary>
    public static Product Load(RegistryKey path)
    {
      Product result = new Product();
      try
      {
        Int32 Index = path.Name.LastIndexOf('\\');
        String idStr = (Index >= 0) && (Index + 1 < path.Name.Length) ? path.Name.Substring(Index + 1) : null;
        result.m_ProductID = Guid.Parse(idStr);
        result.m_ExecPath = (String)path.GetValue("Executable path");    
        String[] commandsNames = path.GetSubKeyNames();
        if (commandsNames != null)
        {
          foreach (String commandName in commandsNames)
          {
            Int32 commandInd;
            if (Int32.TryParse(commandName, out commandInd))
            {
              RegistryKey commandKey = path.OpenSubKey(commandName, false);
              using (commandKey)
              {
                ProductCommand command = ProductCommand.Load(commandKey);
                if (command != null)
                {
                  result.m_Commands.Add(command);
                }
              }
            }
          }          
        }
      }
      catch
      {
        result = null;
      }
      return result;
    }

    public static String CreateToolKey(Guid product, int command)
    {
      return String.Format("ProductExtention:{0}:{1}", product.ToString(), command.ToString());
    }

    /// <summary>
    /// Splits on every colon and needs exactly three parts: the fixed prefix (case-sensitive), a
    /// GUID and an int. CreateToolKey(g, 2) therefore parses back to g and 2, since the default
    /// GUID format has no colons and the split stays at three parts. When false is returned,
    /// productId and commandId may hold partial results.
    /// </summary>
    public static Boolean ParseToolKey(String key, out Guid productId, out int commandId)
    {
      productId = Guid.Empty;
      commandId = -1;
      String[] items = key.Split(":".ToCharArray());
      if ((items == null) || (items.Length != 3))
        return false;
      if (String.Compare(items[0], "ProductExtention", false) != 0)
        return false;
      if (!(Guid.TryParse(items[1], out productId)))
        return false;
      if (!(Int32.TryParse(items[2], out commandId)))
        return false;
      return true;
    }

    /// <summary>
    /// Returns the first product, in list order, whose ID matches and that has a command with the
    /// parsed number; both outs stay null when false is returned.
    /// </summary>
    public static Boolean ParseToolKey(String key, List<Product> extentions, out Product product, out ProductCommand command)
    {
      product = null;
      command = null;
      Guid prodId = Guid.Empty;
      Int32 commandInd = -1;
      if (!(ParseToolKey(key, out prodId, out commandInd)))
        return false;
      foreach (Product prod in extentions)
      {
        if (prodId.Equals(prod.ProductID))
        {
          foreach (ProductCommand comm in prod.Commands)
          {
            if (commandInd.Equals(comm.CommandID))
            {
              product = prod;
              command = comm;
              return true;
            }
          }
        }
      }
      return false;
    }

    /// <summary>
    /// The file is named by local time to the second, so 09:05:07 gives a name ending -090507.nzb,
    /// and two calls in the same second overwrite the same file. It holds the line NZBD, then the
    /// command ID, then one line per argument. A write failure is logged and returns false;
    /// otherwise the result is that of Process.Start.
    /// </summary>
    public bool ExecCommand(ProductCommand pc, string[] args)
    {
      DateTime date = DateTime.Now;
      string timeStamp = String.Format("{0:d04}{1:d02}{2:d02}-{3:d02}{4:d02}{5:d02}",
        date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);
      String tempFile = String.Format("{0}\\{1}.nzb", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), timeStamp);
      try
      {
        using (StreamWriter writer = new StreamWriter(tempFile, false, Encoding.UTF8))
        {
          writer.WriteLine("NZBD");
          writer.WriteLine(pc.CommandID.ToString());
          foreach (String arg in args)
          {
            writer.WriteLine(arg);
          }
          writer.Flush();
        }
      }
      catch (Exception e)
      {
        Log.Exception(e).Error("ProductExtention.ExecCommand exception: ");
        return false;
      }
      Process process = new Process();
      process.StartInfo.FileName = ExecPath;
      // Quoted so that a folder path with spaces reaches the product as one argument.
      process.StartInfo.Arguments = String.Format("\"{0}\"", tempFile);
      return process.Start();
    }
  }
}
