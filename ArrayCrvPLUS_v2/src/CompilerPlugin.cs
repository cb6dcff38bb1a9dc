using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.PlugIns;

namespace ArrayCrvPLUS_v2
{
  ///<summary>
  /// <para>Every RhinoCommon .rhp assembly must have one and only one PlugIn-derived
  /// class. DO NOT create instances of this class yourself. It is the
  /// responsibility of Rhino to create an instance of this class.</para>
  ///</summary>
  public class CompilerPlugin : Rhino.PlugIns.PlugIn
  {

    /// <summary>
    /// Runs once when the application loads the plug-in. Returning Success lets the command be
    /// registered.
    /// </summary>
    protected override LoadReturnCode OnLoad(ref string errorMessage)
    {
      RhinoApp.WriteLine("Loading ArrayCrvPLUS 2.0 by Example Plugins");
      return LoadReturnCode.Success;
    }

    static bool librariesLoaded;
    internal static void LoadLibraries()
    {
      // The flag makes repeat calls do nothing, so every command run may call this freely.
      if (!librariesLoaded)
      {
        librariesLoaded = true;
      }
    }
  }
}
