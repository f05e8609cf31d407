/*
 * Reads named values from the appSettings and connectionStrings configuration sections, returning
 * null whenever a lookup or conversion fails.
 */
using System.Configuration;
using System.Web.Configuration;

namespace Brilara.Common
{
  public static class ConfigReader
  {
    public static string GetApplicationSetting(string aName)
    {
      try
      {
        AppSettingsReader lReader = new AppSettingsReader();
        // AppSettingsReader throws when the key is absent, and the catch turns that into null.
        return (string)lReader.GetValue(aName, typeof(string));
      }
      catch { return null; }
    }

    public static int? GetApplicationSettingInt(string aName)
    {
      try
      {
        AppSettingsReader lReader = new AppSettingsReader();
        // A value that won't convert, such as "abc", throws here and yields null.
        return (int)lReader.GetValue(aName, typeof(int));
      }
      catch { return null; }
    }

    public static bool? GetApplicationSettingBool(string aName)
    {
      try
      {
        AppSettingsReader lReader = new AppSettingsReader();
        return (bool)lReader.GetValue(aName, typeof(bool));
      }
      catch { return null; }
    }

    public static string GetConnectionString(string aName)
    {
      try
      {
        // An unknown name gives a null entry, so reading ConnectionString throws and null is
        // returned.
        return ConfigurationManager.ConnectionStrings[aName].ConnectionString;
      }
      catch { return null; }
    }
    //Added because local connectionstrings do not work through ConfigurationManager
    //in the web.
    public static string GetConnectionStringWeb(string aName)
    {
      try
      {
        // Same null-on-failure rule as GetConnectionString.
        return WebConfigurationManager.ConnectionStrings[aName].ConnectionString;
      }
      catch { return null; }
    }
  }
}
