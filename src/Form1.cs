/*
 * Keeps one loaded CSV in a shared PsychoPyCSV and drives it from three buttons. Open loads a file
 * and fills the condition, correct-answer and measure pickers from its header. Analyze reads the
 * pickers into a PPCSVPSetting, runs the analysis and writes a raw or an averages-only file. Save
 * settings serializes that same setting to settings.xml. Analyze depends on an earlier successful
 * open, because analysis on an instance with nothing loaded returns false.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace PsychoPyCSVParser
{
    /// <summary>
    /// One CSV at a time, with the columns chosen by hand.
    /// </summary>
    public partial class Form1 : Form
    {
        private PsychoPyCSV psy = new PsychoPyCSV();

        public Form1()
        {
            this.InitializeComponent();
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "CSV (*.csv)|*.csv";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                this.openCSV(dialog.FileName);
            }
        }

        /// <summary>
        /// Loads the CSV and fills the column pickers with its header.
        /// </summary>
        public void openCSV(string path)
        {
            // The pickers are cleared before loading, so a failed load leaves them empty rather
            // than showing the previous file's columns.
            this.conditionComboBox.Items.Clear();
            this.corrComboBox.Items.Clear();
            this.rtCheckedListBox.Items.Clear();
            try
            {
                this.psy.loadCSV(path);
            }
            catch (Exception ex)
            {
                // loadCSV throws for a missing file, an empty file and a header with no rows. Its
                // message is shown and nothing else changes.
                this.statusLabel.Text = ex.Message;
                return;
            }
            string[] keys = this.psy.getKeys();
            this.conditionComboBox.Items.AddRange(keys);
            // The empty first entry means no correct-answer column.
            this.corrComboBox.Items.Add("");
            this.corrComboBox.Items.AddRange(keys);
            this.rtCheckedListBox.Items.AddRange(keys);
            this.statusLabel.Text = this.psy.getFileName();
        }

        private void analyzeButton_Click(object sender, EventArgs e)
        {
            PPCSVPSetting pps = this.getSetting();
            // Text is empty both for the empty first entry and for no selection. Either one picks
            // the overload that groups by condition alone, which gives headers such as C.k.rt with
            // no correct/wrong split.
            bool analyzed = pps.corr == "" ? this.psy.analysis(pps.condition, pps.rt) : this.psy.analysis(pps);
            if (!analyzed)
            {
                this.statusLabel.Text = "Not analyzed: open a CSV and choose a condition that is not also a measure.";
                return;
            }
            if (this.averagesOnlyCheckBox.Checked)
            {
                this.psy.saveCSV();
            }
            else
            {
                this.psy.saveCSVRaw();
            }
            // For a.csv this is analyzed_a.csv in the same folder. The save's return value is not
            // checked.
            this.statusLabel.Text = this.psy.defaultSaveName();
        }

        private void saveSettingsButton_Click(object sender, EventArgs e)
        {
            // The path that Program.Main reads in the batch mode.
            string xml = Path.GetDirectoryName(Application.ExecutablePath) + "\\settings.xml";
            StreamWriter sw = new StreamWriter(xml);
            new XmlSerializer(typeof(PPCSVPSetting)).Serialize(sw, this.getSetting());
            sw.Close();
            this.statusLabel.Text = xml;
        }

        private PPCSVPSetting getSetting()
        {
            PPCSVPSetting pps = new PPCSVPSetting();
            pps.condition = this.conditionComboBox.Text;
            pps.corr = this.corrComboBox.Text;
            pps.rt = this.rtCheckedListBox.CheckedItems.Cast<string>().ToArray();
            return pps;
        }
    }
}
