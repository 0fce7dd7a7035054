using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace OperatorUI
{
  /// <summary>
  /// The console's start parameters: the launcher (Sl2Loader) gathers them and passes them as the ToString string,
  /// the console reads them in Parse. The user name and password are kept in the clear; the flags
  /// IsUserEncrypted/IsPasswordEncrypted say that on the command line they come encrypted
  /// (for the current Windows user). An argument without a key is the command file's name (NZBD);
  /// keys start with '-', so a path like /tmp/... stays a file name.
  /// </summary>
  public class ProgramParameters
  {
    #region Const
    private const string KeyConnection = "connection";
    private const string KeyUser = "user";
    private const string KeyPassword = "password";
    private const string KeyUserEncrypted = "userEncrypted";
    private const string KeyPasswordEncrypted = "passwordEncrypted";
    private const string KeyWindowsAuthentification = "windowsAuth";
    private const string KeyLdapAuthentification = "ldapAuth";
    private const string KeyFullVersion = "full";
    #endregion

    #region Properties
    public string ConnectionName { get; set; }
    public string User { get; set; }
    public string Password { get; set; }
    public bool IsUserEncrypted { get; set; }
    public bool IsPasswordEncrypted { get; set; }
    public bool UseWindowsAuthentification { get; set; }
    public bool UseLdapAuthentification { get; set; }
    public bool IsFullVersion { get; set; }
    public string CommandFile { get; set; }
    #endregion

    public ProgramParameters()
    {
      ConnectionName = string.Empty;
    }

    #region Parse / ToString
    /// <summary>
    /// Parses command line arguments of the form -key or -key:value.
    /// An unknown key is an error (ArgumentException).
    /// </summary>
    public static ProgramParameters Parse(string[] _args)
    {
      var result = new ProgramParameters();
      string user = null, password = null;
      foreach (var arg in _args)
      {
        if (string.IsNullOrEmpty(arg))
          continue;
        if (arg[0] != '-')
        {
          result.CommandFile = arg;
          continue;
        }

        var colon = arg.IndexOf(':');
        var key = colon < 0 ? arg.Substring(1) : arg.Substring(1, colon - 1);
        var value = colon < 0 ? null : arg.Substring(colon + 1);
        switch (key)
        {
          case KeyConnection: result.ConnectionName = value ?? string.Empty; break;
          case KeyUser: user = value; break;
          case KeyPassword: password = value; break;
          case KeyUserEncrypted: result.IsUserEncrypted = true; break;
          case KeyPasswordEncrypted: result.IsPasswordEncrypted = true; break;
          case KeyWindowsAuthentification: result.UseWindowsAuthentification = true; break;
          case KeyLdapAuthentification: result.UseLdapAuthentification = true; break;
          case KeyFullVersion: result.IsFullVersion = true; break;
          default: throw new ArgumentException("Unknown argument: " + arg);
        }
      }

      result.User = result.IsUserEncrypted ? Decrypt(user) : user;
      result.Password = result.IsPasswordEncrypted ? Decrypt(password) : password;
      return result;
    }

    /// <summary>
    /// The command line for Process.Start, which Parse reads back.
    /// </summary>
    public override string ToString()
    {
      var args = new List<string>();
      if (!string.IsNullOrEmpty(ConnectionName))
        args.Add(Quote("-" + KeyConnection + ":" + ConnectionName));
      if (User != null)
        args.Add(Quote("-" + KeyUser + ":" + (IsUserEncrypted ? Encrypt(User) : User)));
      if (Password != null)
        args.Add(Quote("-" + KeyPassword + ":" + (IsPasswordEncrypted ? Encrypt(Password) : Password)));
      if (IsUserEncrypted)
        args.Add("-" + KeyUserEncrypted);
      if (IsPasswordEncrypted)
        args.Add("-" + KeyPasswordEncrypted);
      if (UseWindowsAuthentification)
        args.Add("-" + KeyWindowsAuthentification);
      if (UseLdapAuthentification)
        args.Add("-" + KeyLdapAuthentification);
      if (IsFullVersion)
        args.Add("-" + KeyFullVersion);
      if (!string.IsNullOrEmpty(CommandFile))
        args.Add(Quote(CommandFile));
      return string.Join(" ", args);
    }
    #endregion

    #region Private methods
    /// <summary>
    /// The argument quoted by the rules of Windows command line parsing: backslashes before
    /// a quote are doubled, the quote is escaped. A backslash and an apostrophe are put in quotes
    /// too: outside quotes Mono reads them as a shell does.
    /// </summary>
    private static string Quote(string _arg)
    {
      if (_arg.Length > 0 && _arg.IndexOfAny(new[] { ' ', '\t', '"', '\\', '\'' }) < 0)
        return _arg;

      var sb = new StringBuilder("\"");
      var slashes = 0;
      foreach (var c in _arg)
      {
        if (c == '\\')
        {
          slashes++;
          continue;
        }
        sb.Append('\\', c == '"' ? slashes * 2 + 1 : slashes);
        slashes = 0;
        sb.Append(c);
      }
      sb.Append('\\', slashes * 2);
      return sb.Append('"').ToString();
    }

    private static string Encrypt(string _value)
    {
      var data = ProtectedData.Protect(Encoding.UTF8.GetBytes(_value), null, DataProtectionScope.CurrentUser);
      return Convert.ToBase64String(data);
    }

    private static string Decrypt(string _value)
    {
      if (_value == null)
        return null;
      var data = ProtectedData.Unprotect(Convert.FromBase64String(_value), null, DataProtectionScope.CurrentUser);
      return Encoding.UTF8.GetString(data);
    }
    #endregion
  }
}
