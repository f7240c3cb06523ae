namespace PsychoPyCSVParser
{
    /// <summary>
    /// The columns to analyze, read from and written to settings.xml with XmlSerializer.
    /// An empty value lets the batch mode detect that column.
    /// </summary>
    public class PPCSVPSetting
    {
        /// <summary>ブロック変数</summary>
        public string condition = "";
        /// <summary>正答変数</summary>
        public string corr = "";
        /// <summary>データを取りたい変数</summary>
        public string[] rt = new string[0];
    }
}
