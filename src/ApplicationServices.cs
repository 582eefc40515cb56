/*
 * Turns command-line arguments into options and a list of image paths, then stacks those images
 * top to bottom into one PNG sheet. LoadArguments fills the Project and the options. Process
 * appends the project file's lines, exports, and raises ExportedFile. Bad options and any
 * exception in Process go into ParameterErrors, whose count becomes the exit code.
 */
using Cyotek.ApplicationServices;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;

namespace Cyotek.Spriter.ApplicationServices;

public interface IEffectDefinition { }

public class SpriterAppSettings { }

public static class EffectsManager
{
  public static PluginManager<IEffectDefinition> All { get; } = new();
}

public record ExportFileEventArgs(string FileName);

public class Project : List<string>
{
  public event EventHandler<ExportFileEventArgs> ExportedFile;

  public void Export(string imageFileName)
  {
    var images = ConvertAll(Image.Load);
    // Width is the widest image and height the sum of all heights, so 32x16 and 48x20 give a 48x36
    // sheet; an empty list makes Max throw.
    var sheet = new Image<Rgba32>(images.Max(image => image.Width), images.Sum(image => image.Height));
    var y = 0;
    foreach (var image in images)
    {
      // Each image is drawn at x 0, directly below the previous one.
      sheet.Mutate(context => context.DrawImage(image, new Point(0, y), 1));
      y += image.Height;
    }
    sheet.SaveAsPng(imageFileName);
    ExportedFile?.Invoke(this, new(imageFileName));
  }
}

public class CommandLineProcessor
{
  public List<string> ParameterErrors { get; } = new();
  public Project Project { get; } = new();
  public bool ShowHelp { get; set; }
  public string ImageFileName { get; set; }
  public string ProjectFileName { get; set; }
  public int ExitCode => ParameterErrors.Count;

  public void LoadArguments(IEnumerable<string> args)
  {
    var arg = args.GetEnumerator();
    while (arg.MoveNext())
    {
      switch (arg.Current)
      {
        case "--help":
          ShowHelp = true;
          break;
        // With no value after the option, the guard fails and the case below reports the option as
        // invalid.
        case "--image" when arg.MoveNext():
          ImageFileName = arg.Current;
          break;
        case "--project" when arg.MoveNext():
          ProjectFileName = arg.Current;
          break;
        case ['-', ..] option:
          ParameterErrors.Add("Invalid argument " + option);
          break;
        default:
          Project.Add(arg.Current);
          break;
      }
    }
  }

  public void Process()
  {
    try
    {
      if (ProjectFileName != null)
      {
        Project.AddRange(File.ReadAllLines(ProjectFileName));
      }
      // Without --image, the sheet is named after the project file, so sprites.txt becomes
      // sprites.png.
      Project.Export(ImageFileName ?? Path.ChangeExtension(ProjectFileName, ".png"));
    }
    catch (Exception ex)
    {
      ParameterErrors.Add(ex.Message);
    }
  }
}
