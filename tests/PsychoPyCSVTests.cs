/*
 * Tests PsychoPyCSV without the window. It covers the load errors, the cases where analysis and
 * saving return false, and the grouping and output layouts traced on one mixed input.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using PsychoPyCSVParser;
using Xunit;

public class PsychoPyCSVTests
{
    private static string write(string name, string text)
    {
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, name);
        File.WriteAllText(path, text);
        return path;
    }

    [Fact]
    public void LoadCSVThrowsForNoFileNoHeaderAndNoRows()
    {
        PsychoPyCSV psy = new PsychoPyCSV();
        Assert.Equal("ファイルが存在しません。", Assert.Throws<Exception>(() => psy.loadCSV("/no/such.csv")).Message);
        Assert.Equal("ファイルのヘッダ行が存在しません", Assert.Throws<Exception>(() => psy.loadCSV(write("e.csv", ""))).Message);
        Assert.Equal("ファイルの中身が存在しません", Assert.Throws<Exception>(() => psy.loadCSV(write("h.csv", "condition,k.corr,k.rt\n"))).Message);
    }

    [Fact]
    public void AnalysisAndSavesRefuseBadInput()
    {
        PsychoPyCSV psy = new PsychoPyCSV();
        Assert.False(psy.analysis("condition", new[] { "k.rt" }));
        psy.loadCSV(write("p.csv", "condition,k.corr,k.rt\nA,1,0.5\n"));
        Assert.False(psy.saveCSV());
        Assert.False(psy.saveCSVRaw());
        // Each of these is refused: an unknown condition column, then an unknown measure, a
        // condition also used as a measure, and a null corr passed to the three-argument overload.
        Assert.False(psy.analysis("block", "k.corr", new[] { "k.rt" }));
        Assert.False(psy.analysis("condition", "k.corr", new[] { "k.rt", "x.rt" }));
        Assert.False(psy.analysis("condition", new[] { "condition" }));
        Assert.False(psy.analysis("condition", "k.corr", new[] { "condition" }));
        Assert.False(psy.analysis("condition", null, new[] { "k.rt" }));
        // A failed analysis leaves nothing to save.
        Assert.False(psy.saveCSVRaw());
    }

    [Fact]
    public void AnalysisGroupsByConditionAndAnswer()
    {
        // A culture with ',' decimals must not change how '.' numbers are read or written.
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        // If the current culture were used, the mean would print as 0,625 here.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            // A.correct gets 0.5, an empty cell and 0.75, so its mean is (0.5+0.75)/2 = 0.625.
            // A.wrong has only "none", which is not a number, so its average is empty. The rows
            // with an empty condition or an empty corr, both carrying 9, appear nowhere.
            PsychoPyCSV psy = new PsychoPyCSV(write("p.csv",
                "condition,k.corr,k.rt\nA,1,0.5\nA,1,\nA,1,0.75\nA,0,none\nB,1,1.25\n,1,9\nA,,9\n"));
            Assert.True(psy.analysis(new PPCSVPSetting { condition = "condition", corr = "k.corr", rt = new[] { "k.rt" } }));
            string raw = Path.Combine(Path.GetDirectoryName(psy.getFileName()), "raw.csv");
            string avg = Path.Combine(Path.GetDirectoryName(psy.getFileName()), "avg.csv");
            Assert.True(psy.saveCSVRaw(raw));
            Assert.True(psy.saveCSV(avg));
            // The empty A.correct cell stays as its own blank row between 0.5 and 0.75.
            Assert.Equal(new[]
            {
                "key,A.correct.k.rt,A.wrong.k.rt,B.correct.k.rt,B.wrong.k.rt,",
                "average,0.625,,1.25,,",
                "data list",
                ",0.5,none,1.25,,",
                ",,,,,",
                ",0.75,,,,",
                ",,,,,",
                ",",
            }, File.ReadAllLines(raw));
            Assert.Equal(new[] { "A.correct.k.rt,A.wrong.k.rt,B.correct.k.rt,B.wrong.k.rt,", "0.625,,1.25,," }, File.ReadAllLines(avg));
        }
        finally
        {
            // The culture is restored so that later tests on this thread keep their own culture.
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
