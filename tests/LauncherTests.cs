/*
 * Runs the built launcher under mono with a private temporary directory and checks two things:
 * that it extracts its embedded files into a versioned folder and hands its arguments to the
 * extracted program, and that it reuses an intact folder but extracts a changed one again.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class LauncherTests
{
    static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
    readonly string temp = Directory.CreateTempSubdirectory().FullName;
    string Folder => Path.Combine(temp, "SNMPBrowser1.0.0.0");

    string Start(params string[] args)
    {
        var start = new ProcessStartInfo("mono") { RedirectStandardOutput = true };
        start.ArgumentList.Add(Path.Combine(Root, "src/bin/Debug/net48/SNMPBrowser.Installer.exe"));
        foreach (var arg in args)
            start.ArgumentList.Add(arg);
        start.Environment["MONO_IOMAP"] = "all";
        // The launcher's temporary path points into this test's own directory, so Folder is where
        // extraction lands.
        start.Environment["TMPDIR"] = temp;
        using var process = Process.Start(start);
        var output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        Assert.Equal(0, process.ExitCode);
        return output;
    }

    void AssertExtracted(string stub) =>
        Assert.Equal(File.ReadAllBytes(Path.Combine(Root, "stubs", stub)), File.ReadAllBytes(Path.Combine(Folder, Path.GetFileName(stub))));

    [Fact]
    public void StartExtractsThePayloadAndPassesTheArgumentsThrough()
    {
        // "two three" arrives as one argument, so spaces inside an argument survive the hand-over.
        Assert.Equal("arg: one\narg: two three\n", Start("one", "two three"));
        foreach (var stub in new[] { "SNMPBrowser/bin/SNMPBrowser.exe", "ASocket.dll", "Interop.ASOCKETLib.dll", "SNMPBrowser.exe.manifest" })
            AssertExtracted(stub);
    }

    [Fact]
    public void IntactFolderIsKeptAndAChangedOneExtractedAnew()
    {
        Assert.Equal("", Start());
        var extra = Path.Combine(Folder, "extra.txt");
        File.WriteAllText(extra, "kept");
        Start();
        Assert.True(File.Exists(extra));

        // After one changed file, the whole folder is rebuilt, so extra.txt disappears.
        File.WriteAllText(Path.Combine(Folder, "ASocket.dll"), "changed");
        Start();
        Assert.False(File.Exists(extra));
        AssertExtracted("ASocket.dll");
    }
}
