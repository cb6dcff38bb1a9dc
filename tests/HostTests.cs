/*
 * Starts the host as a child process on the built plug-in and checks what it writes: empty input
 * gives only the load line, and a command typed twice runs twice, each run writing its script and
 * then its result.
 */
using System;
using System.Diagnostics;
using Xunit;

public class HostTests
{
    // Starts the stand-in host on the built plug-in as a user does, types the input and closes it.
    static string Run(string input)
    {
        var start = new ProcessStartInfo("dotnet", "RhinoCommon.dll ArrayCrvPLUS_v2.rhp")
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using var host = Process.Start(start);
        host.StandardInput.Write(input);
        // Closing input makes the host's ReadLine return null, which ends its loop so that it
        // exits.
        host.StandardInput.Close();
        string output = host.StandardOutput.ReadToEnd();
        host.WaitForExit();
        return output;
    }

    [Fact]
    public void LoadsThePlugIn()
    {
        Assert.Equal("Loading ArrayCrvPLUS 2.0 by Example Plugins\n", Run(""));
    }

    [Fact]
    public void RunsTheScriptEveryTime()
    {
        const string run = "-_RunScript (Rhino.Command \"_ArrayCrv\")\nArrayCrvPLUS: Success\n";
        Assert.EndsWith("\n" + run + run, Run("ArrayCrvPLUS\nArrayCrvPLUS\n"));
    }
}
