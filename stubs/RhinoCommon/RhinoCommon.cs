// A plain stand-in for Rhino and RhinoCommon, its SDK, which do not run here: the types and members
// that the plug-in uses, and a host that loads a .rhp, as Rhino does, and runs the command names
// typed into it, one a line. RhinoScript cannot run here, so RunScript only writes out its macro.
using System;
using System.Linq;
using System.Reflection;
using Rhino.Commands;
using Rhino.PlugIns;

namespace Rhino
{
  public class RhinoDoc { }

  public static class RhinoApp
  {
    public static void WriteLine(string message) { Console.WriteLine(message); }

    public static void WriteLine(string format, object arg0) { Console.WriteLine(format, arg0); }

    public static bool RunScript(string script, bool echo)
    {
      Console.WriteLine(script);
      return true;
    }
  }

  static class Host
  {
    static int Main(string[] args)
    {
      var types = Assembly.LoadFrom(args[0]).GetTypes().Where(t => !t.IsAbstract).ToList();
      var plugIn = (PlugIn)Activator.CreateInstance(types.Single(t => t.IsSubclassOf(typeof(PlugIn))));
      string errorMessage = null;
      if (plugIn.OnLoad(ref errorMessage) != LoadReturnCode.Success)
      {
        Console.WriteLine(errorMessage);
        return 1;
      }
      var commands = types.Where(t => t.IsSubclassOf(typeof(Command)))
        .Select(t => (Command)Activator.CreateInstance(t)).ToList();
      string name;
      while ((name = Console.ReadLine()) != null)
      {
        var command = commands.FirstOrDefault(c => c.EnglishName == name);
        Console.WriteLine(command == null ? "Unknown command: " + name
          : name + ": " + command.RunCommand(new RhinoDoc(), RunMode.Interactive));
      }
      return 0;
    }
  }
}

namespace Rhino.Commands
{
  public enum Result { Success, Cancel, Failure }

  public enum RunMode { Interactive }

  public enum Style { ScriptRunner }

  public class CommandStyleAttribute : Attribute
  {
    public CommandStyleAttribute(Style styles) { }
  }

  public abstract class Command
  {
    public abstract string EnglishName { get; }

    protected internal abstract Result RunCommand(RhinoDoc doc, RunMode mode);
  }
}

namespace Rhino.PlugIns
{
  public enum LoadReturnCode { Success }

  public abstract class PlugIn
  {
    protected internal virtual LoadReturnCode OnLoad(ref string errorMessage) { return LoadReturnCode.Success; }
  }
}

namespace Rhino.Geometry
{
  // Empty: it is here only so that the plug-in's using directives resolve.
  public struct Point3d { }
}
