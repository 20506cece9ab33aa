/*
 * End-to-end tests that launch the built console client, feed it one-letter commands on standard
 * input and count its printed messages. As the tests expect, s starts the invoker, x stops it and
 * q quits, and every run must exit with code zero within twenty seconds.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

public class ConsoleClientTests
{
    // Runs the built client with the keys on standard input, one a line, and returns what it printed.
    static string Run(params string[] keys)
    {
        ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Program.dll"));
        info.RedirectStandardInput = true;
        info.RedirectStandardOutput = true;
        using Process process = Process.Start(info);
        process.StandardInput.Write(string.Join("\n", keys) + "\n");
        // Closing sends end of input, which the last test relies on.
        process.StandardInput.Close();
        // Reading starts before the wait so a full output pipe cannot stall the client.
        Task<string> output = process.StandardOutput.ReadToEndAsync();
        bool exited = process.WaitForExit(20000);
        if (!exited)
        {
            // Kill the whole process tree so a hung client does not outlive the test.
            process.Kill(true);
        }
        Assert.True(exited, "the client hung");
        Assert.Equal(0, process.ExitCode);
        return output.Result;
    }

    static int Count(string output, string text) => Regex.Matches(output, Regex.Escape(text)).Count;

    [Fact]
    public void StartStopTwiceRunsTheInvokerEachTimeThenQuits()
    {
        string output = Run("s", "x", "s", "x", "q");
        Assert.Equal(2, Count(output, "Invoking once."));
        Assert.Equal(2, Count(output, "Invoker stopped."));
        Assert.EndsWith("Quitting...", output.TrimEnd());
    }

    [Fact]
    public void StopBeforeStartSecondStartAndQuitWhileRunning()
    {
        string output = Run("x", "s", "s", "q");
        Assert.Contains("Invoker is not started.", output);
        Assert.Contains("Invoker is already started.", output);
        Assert.Contains("Invoker stopped.\nQuitting...", output);
    }

    [Fact]
    public void EndOfInputWhileRunningStopsAndQuits()
    {
        string output = Run("s");
        Assert.Contains("Invoker stopped.\nQuitting...", output);
    }
}
