/*
 * Holds the client's message strings; FileCreated_ takes the created file's name.
 */
namespace Cyotek.Spriter.CommandLineClient;

internal static class resources
{
  internal const string FileCreated_ = "File created: {0}";

  internal static string p400_263 { get; }
}
