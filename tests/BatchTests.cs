/*
 * Runs the built program under mono with CSV paths as arguments, which is the batch mode, and
 * checks the analyzed_N.csv files it writes beside the inputs. Without settings.xml the program
 * detects the columns itself; with a settings.xml beside the executable, it uses the columns named
 * there.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using PsychoPyCSVParser;
using Xunit;

public class BatchTests
{
    /// <summary>
    /// The tested assembly is the program itself, so this one path both launches it and locates
    /// settings.xml.
    /// </summary>
    private static readonly string exe = typeof(PsychoPyCSV).Assembly.Location;
    private const string header = "trials.thisN,condition,block,key_resp.corr,key_resp.rt,probe.rt\n";

    private static string run(params string[] csvs)
    {
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(dir);
        string args = "\"" + exe + "\"";
        for (int i = 0; i < csvs.Length; i++)
        {
            File.WriteAllText(Path.Combine(dir, i + ".csv"), csvs[i]);
            args += " \"" + Path.Combine(dir, i + ".csv") + "\"";
        }
        ProcessStartInfo info = new ProcessStartInfo("mono", args);
        info.UseShellExecute = false;
        // Makes mono map Windows-style paths and letter case.
        info.EnvironmentVariables["MONO_IOMAP"] = "all";
        Process p = Process.Start(info);
        p.WaitForExit();
        Assert.Equal(0, p.ExitCode);
        return dir;
    }

    private static string[] output(string dir, int i)
    {
        return File.ReadAllLines(Path.Combine(dir, "analyzed_" + i + ".csv"), Encoding.GetEncoding("Shift_JIS"));
    }

    [Fact]
    public void BatchDetectsColumnsAndWritesEachInput()
    {
        // A header-only input is skipped, and the inputs after it are still written.
        string dir = run(header + "0,赤,x,1,0.5,9\n1,青,x,0,0.25,9\n", header, header + "0,緑,x,1,2,9\n", "condition,resp.rt\nA,1\n");
        // Row 0 has key_resp.corr 1, so 0.5 goes to 赤.correct; row 1 has 0, so 0.25 goes to
        // 青.wrong. Detection picks neither block nor probe.rt.
        Assert.Equal(new[]
        {
            "key,赤.correct.key_resp.rt,赤.wrong.key_resp.rt,青.correct.key_resp.rt,青.wrong.key_resp.rt,",
            "average,0.5,,,0.25,",
            "data list",
            ",0.5,,,0.25,",
            ",,,,,",
            ",",
        }, output(dir, 0));
        Assert.Equal("key,緑.correct.key_resp.rt,緑.wrong.key_resp.rt,", output(dir, 2)[0]);
        Assert.False(File.Exists(Path.Combine(dir, "analyzed_1.csv")));
        // The fourth input has no correct-answer column and yields no file, yet the process still
        // exits 0.
        Assert.False(File.Exists(Path.Combine(dir, "analyzed_3.csv")));
    }

    [Fact]
    public void BatchUsesSettingsXmlBesideTheExe()
    {
        string xml = Path.Combine(Path.GetDirectoryName(exe), "settings.xml");
        File.WriteAllText(xml, "<PPCSVPSetting><condition>block</condition><corr>key_resp.corr</corr>"
            + "<rt><string>key_resp.rt</string><string>probe.rt</string></rt></PPCSVPSetting>");
        try
        {
            string dir = run(header + "0,A,x,1,0.5,3\n");
            Assert.Equal("key,x.correct.key_resp.rt,x.correct.probe.rt,x.wrong.key_resp.rt,x.wrong.probe.rt,", output(dir, 0)[0]);
        }
        finally
        {
            // The file is deleted even when the test fails, so the detection test does not pick it
            // up.
            File.Delete(xml);
        }
    }
}
