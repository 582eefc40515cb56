// Stand-in for the Cyotek libraries, not to be had; Windows services do nothing here.
namespace Cyotek.ApplicationServices
{
  public enum StartupMode { DetectConsole }

  public class SettingsKey
  {
    public static SettingsKey DefaultSettings;
  }

  public class Session
  {
    public static void Save() { }
  }

  public class ServicesApplication
  {
    public static void InstallNativeSearchDirectory() { }
    public static void Initialize(StartupMode mode, object settings) { }
  }

  public class PluginManager
  {
    public static void AddAssemblyPath(string path) { }
  }

  public class PluginManager<T> : PluginManager
  {
    public void Load(string path) { }
  }

  namespace Windows.Forms
  {
    public class RegistrySettingsKey : SettingsKey { }
  }
}

namespace Cyotek.CLI
{
  public class CommandLineTokenizer
  {
    public static IEnumerable<string> DefaultArguments;
  }

  public abstract class ConsoleRunner
  {
    protected ConsoleRunner(IEnumerable<string> args)
    {
      CommandLineTokenizer.DefaultArguments = args;
    }

    public int Run() => Main();
    protected abstract int Main();

    protected void WriteHelp()
    {
      Console.Write(new StreamReader(GetType().Assembly.GetManifestResourceStream("help")).ReadToEnd());
    }
  }
}
