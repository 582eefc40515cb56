/*
 * Runs the command-line client: the static entry point prepares native library lookup and hands
 * the arguments to a runner, whose Main override sets up settings, plugins and services, then
 * parses the arguments. It then reports argument errors, shows help, or processes the project. On
 * each of these paths the session is saved and the processor's exit code is returned.
 */
using System;
using System.Collections.Generic;
using Cyotek.ApplicationServices;
using Cyotek.ApplicationServices.Windows.Forms;
using Cyotek.CLI;
using Cyotek.Spriter.ApplicationServices;

namespace Cyotek.Spriter.CommandLineClient
{
  internal class SpriterCommandLineRunner : ConsoleRunner
  {
    /// <summary>
    /// Assigned in Main; WriteParameterErrors reads it, so it must not run before then.
    /// </summary>
    private static CommandLineProcessor processor;
    #region Constructors

    public SpriterCommandLineRunner(IEnumerable<string> args)
      : base(args)
    {
    }

    #endregion

    #region Static Methods

    private static int Main(string[] args)
    {
      ServicesApplication.InstallNativeSearchDirectory();

      return new SpriterCommandLineRunner(args).Run();
    }

    #endregion

    #region Methods

    protected override int Main()
    {
      SettingsKey.DefaultSettings = new RegistrySettingsKey();

      PluginManager.AddAssemblyPath(resources.p400_263);
      EffectsManager.All.Load(resources.p400_263);
      ServicesApplication.Initialize(StartupMode.DetectConsole, new SpriterAppSettings());

      processor = new CommandLineProcessor();
      processor.LoadArguments(CommandLineTokenizer.DefaultArguments);

      // Argument errors win over help, and nothing is processed when any exist.
      if (processor.ParameterErrors.Count != 0)
      {
        WriteParameterErrors();
      }
      else if (processor.ShowHelp || (string.IsNullOrEmpty(processor.ImageFileName) && string.IsNullOrEmpty(processor.ProjectFileName)))
      {
        WriteHelp();
      }
      else
      {
        // Subscribed before Process so files exported during processing are reported on the
        // console.
        processor.Project.ExportedFile += Project_ExportedFile;
        processor.Process();
        WriteParameterErrors();
      }

      Session.Save();
      return processor.ExitCode;
    }

    private static void WriteParameterErrors()
    {
      foreach (string error in processor.ParameterErrors)
      {
        Console.WriteLine(error);
      }
    }

    private static void Project_ExportedFile(object sender, ExportFileEventArgs e)
    {
      Console.WriteLine(resources.FileCreated_, e.FileName);
    }

    #endregion
  }
}
