/*
 * Runs as a batch analyzer when given file paths, and as a window otherwise. For each path it
 * loads the CSV, fills any setting still empty from the file's column names, runs the grouped
 * analysis and writes the result next to the input file.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace PsychoPyCSVParser
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    // もしxmlがあれば開く
                    PPCSVPSetting pps = new PPCSVPSetting();
                    // Settings are read again for every argument, so columns detected in one file
                    // do not carry over to the next.
                    String xml = Path.GetDirectoryName(Application.ExecutablePath) + "\\settings.xml";
                    if (File.Exists(xml))
                    {
                        using (FileStream fs = new System.IO.FileStream(xml,
                            System.IO.FileMode.Open))
                        {
                            System.Xml.Serialization.XmlSerializer serializer =
                                new System.Xml.Serialization.XmlSerializer(typeof(PPCSVPSetting));
                            pps = (PPCSVPSetting)serializer.Deserialize(fs);
                        }
                    }

                   
                    // A file that is missing or has no header or rows is skipped, so the rest are
                    // still analyzed.
                    PsychoPyCSV psy;
                    try
                    {
                        psy = new PsychoPyCSV(args[i]);
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine(args[i] + ": " + e.Message);
                        continue;
                    }


                    bool isCorr = false;

                    // Only settings that are still empty get filled. The first column whose name
                    // has ".corr" after at least one character becomes the correctness column. The
                    // first ".rt" column seen after it becomes the reaction-time variable, so with
                    // columns key_resp.corr then key_resp.rt, both are picked.
                    foreach (string key in psy.getKeys())
                    {
                        if (key == "condition" && pps.condition == "")
                        {
                            pps.condition = key;
                        }
                        else if (key.LastIndexOf(".corr") > 0 && pps.corr == "")
                        {
                            pps.corr = key;
                            isCorr = true;
                        }
                        else if (
                            isCorr &&
                            key.LastIndexOf(".rt") > 0 && pps.rt.Length == 0)
                        {

                            isCorr = false;
                            pps.rt = new string[] { key };
                        }
                       
                    }

                    // Returns false when a chosen column is missing, and then nothing is written
                    // for this file.
                    if (psy.analysis(pps))
                    {
                        psy.saveCSVRaw();
                    }

                }
            }
            else { 
                // With no arguments, the interactive form opens instead.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1());
            }
        }
    }
}
