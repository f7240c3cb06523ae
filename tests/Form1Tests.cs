/*
 * Drives Form1 in-process. It opens two files in turn through openCSV, sets the pickers by item
 * text, clicks analyze, and checks the files and status text that result.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PsychoPyCSVParser;
using Xunit;

public class Form1Tests
{
    private static T find<T>(Form form, string name) where T : Control
    {
        // Find searches nested controls too; indexing throws if no control has the name.
        return (T)form.Controls.Find(name, true)[0];
    }

    [Fact]
    public void WindowAnalyzesEachOpenedFileAlone()
    {
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "a.csv"), "condition,k.corr,k.rt\nA,1,0.5\nB,0,0.25\n");
        File.WriteAllText(Path.Combine(dir, "b.csv"), "k.rt,condition,k.corr\n2,C,1\n");
        using (Form1 form = new Form1())
        {
            form.Show();
            ComboBox condition = find<ComboBox>(form, "conditionComboBox");
            ComboBox corr = find<ComboBox>(form, "corrComboBox");
            CheckedListBox rt = find<CheckedListBox>(form, "rtCheckedListBox");
            Button analyze = find<Button>(form, "analyzeButton");

            form.openCSV(Path.Combine(dir, "a.csv"));
            condition.SelectedItem = "condition";
            corr.SelectedItem = "k.corr";
            // The condition column is also checked as a measure, so analysis is refused and no
            // file is written.
            rt.SetItemChecked(rt.Items.IndexOf("condition"), true);
            analyze.PerformClick();
            Assert.False(File.Exists(Path.Combine(dir, "analyzed_a.csv")));

            rt.SetItemChecked(rt.Items.IndexOf("condition"), false);
            rt.SetItemChecked(rt.Items.IndexOf("k.rt"), true);
            analyze.PerformClick();
            Assert.Equal(Path.Combine(dir, "analyzed_a.csv"), find<Label>(form, "statusLabel").Text);
            Assert.Equal("key,A.correct.k.rt,A.wrong.k.rt,B.correct.k.rt,B.wrong.k.rt,", File.ReadAllLines(Path.Combine(dir, "analyzed_a.csv"))[0]);

            // A second file in the same window, grouped by condition alone and averages only.
            form.openCSV(Path.Combine(dir, "b.csv"));
            condition.SelectedItem = "condition";
            // Index 0 is the empty entry, which selects the condition-only analysis.
            corr.SelectedIndex = 0;
            // openCSV cleared the list, so k.rt must be checked again. IndexOf is used because
            // b.csv puts k.rt first.
            rt.SetItemChecked(rt.Items.IndexOf("k.rt"), true);
            find<CheckBox>(form, "averagesOnlyCheckBox").Checked = true;
            analyze.PerformClick();
            // Averages-only output keeps just the group.column header and one row of means.
            Assert.Equal(new[] { "C.k.rt,", "2," }, File.ReadAllLines(Path.Combine(dir, "analyzed_b.csv")));
        }
    }
}
