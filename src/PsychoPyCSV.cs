/*
 * Reads a comma-separated UTF-8 file whose first row names the columns, keeps every later row as
 * split fields, and maps each column name to its position. An analysis call then groups rows by a
 * condition column, optionally split by a correctness column, and feeds the chosen columns' values
 * into one PsychoPyCondition per group. The save methods write group and variable names with their
 * averages, and the raw variant also writes the collected values, in Shift_JIS. Calls must run in
 * that order: analysis returns false before a successful load, and saving returns false before an
 * analysis.
 */
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace PsychoPyCSVParser
{
    /// <summary>
    /// PsychoPyのCSV読じ込み
    /// </summary>
    public class PsychoPyCSV
    {
        /// <summary>
        /// These flags gate analysis and saving, and both are reset whenever a new file is loaded.
        /// </summary>
        private bool loaded;
        private bool analyzed;

        private string filename = "";
        private Dictionary<string, PsychoPyCondition> conditions;

        /// <summary>
        /// Holds one string array per data row, in file order, without the header.
        /// </summary>
        private List<string[]> rawTexts = new List<string[]>();
        private Dictionary<string, int> key2index = new Dictionary<string,int>();

        public PsychoPyCSV() {}

        public PsychoPyCSV(string n)
        {
            this.loadCSV(n);
        }

        public bool loadCSV(string n)
        {
            // Cleared first, so an earlier analysis, its rows and its header are not mixed with a
            // file that is being replaced.
            this.analyzed = false;
            this.loaded = false;
            this.rawTexts.Clear();
            this.key2index.Clear();
            // 存在チェック
            if (File.Exists(n))
            {
        		using (TextFieldParser parser = new TextFieldParser(
					n,
					Encoding.GetEncoding("utf-8")))
        		{
					parser.TextFieldType = FieldType.Delimited;
					parser.SetDelimiters(new string[]{","});
					parser.TrimWhiteSpace = false;

                    // 最初に各行のFieldが0でないことの確認
                    if (parser.EndOfData)
                    {
                        throw new Exception("ファイルのヘッダ行が存在しません");
                    }
                    string[] keys = parser.ReadFields();
                    for (int i = 0; i < keys.Length; i++)
                    {
                        // A repeated column name keeps the position of its last occurrence.
                        this.key2index[keys[i]] = i;
                    }
            
					// 各行のFieldが0でないことの確認
					if(parser.EndOfData){
						throw new Exception("ファイルの中身が存在しません");
					}
					// list に 分割フィールドを入れる。
					while(!parser.EndOfData ){
						this.rawTexts.Add(parser.ReadFields());
					}
        		}

                this.loaded = true;
            }
            else
            {
                // A missing file throws instead of returning false, so the method only ever
                // returns true.
                throw new Exception("ファイルが存在しません。");
            }
            // Set only after a successful read; defaultSaveName builds the output path from it.
            this.filename = n;
            return true;
        }

        public bool analysis(PPCSVPSetting ps)
        {
            // Passes the settings' condition, correctness and variable columns to the
            // three-argument form.
            return this.analysis(ps.condition, ps.corr, ps.rt);
        }

        /// <param name="kn">key conditionに辞書で使うkey</param>
        /// <param name="vars">変化変数</param>
        public bool analysis(string kn, string[] vars)
        {
            if (!this.loaded)
            {
                return false;
            }
            if (!this.key2index.ContainsKey(kn) || vars.Contains(kn))
            {
                return false;
            }
            foreach (string v in vars)
            {
                if (!this.key2index.ContainsKey(v))
                {
                    return false;
                }
            }

            // The dictionary is replaced only after every name passes the checks, so a failed call
            // leaves the previous grouping intact.
            this.conditions = new Dictionary<string, PsychoPyCondition>();

            // Rows with an empty condition cell are ignored. For rows with condition values A, B,
            // A, group A receives each variable's values from the first and third rows, in that
            // order.
            foreach (string[] rfs in this.rawTexts)
            {
                // ブロック変数が存在するかどうか
                string key = rfs[this.key2index[kn]];
                if (key == "")
                {
                    continue;
                }

                if (!this.conditions.ContainsKey(key))
                {
                    this.conditions.Add(key, new PsychoPyCondition(key));
                }

                foreach (string var in vars)
                {
                    this.conditions[key].add(var, rfs[this.key2index[var]]);
                }
            }

            this.analyzed = true;

            return true;
        }

        /// <summary>
        /// 分析
        /// kn =  ブロック変数
        /// kn2 =  正答変数
        /// vars = データを取りたい変数
        /// </summary>
        public bool analysis(string kn, string kn2, string[] vars)
        {
            if (!this.loaded)
            {
                return false;
            }
            if (!this.key2index.ContainsKey(kn) || vars.Contains(kn))
            {
                return false;
            }
            // Unlike the two-argument form, this one also requires the correctness column to exist
            // and not be null.
            if (kn2 == null || !this.key2index.ContainsKey(kn2))
            {
                return false;
            }
            foreach (string v in vars)
            {
                if (!this.key2index.ContainsKey(v))
                {
                    return false;
                }
            }

            this.conditions = new Dictionary<string, PsychoPyCondition>();

            // 存在する実験条件とキー
            List<string> blocks = new List<string>();
            List<string> keys = new List<string>();

            foreach (string[] rfs in this.rawTexts)
            {
                // ブロック変数が存在するかどうか
                if (rfs[this.key2index[kn]] == "" || rfs[this.key2index[kn2]] == "")
                {
                    continue;
                }

                // Correctness codes "1" and "0" become "correct" and "wrong", and other values
                // stay as written. The row array itself is rewritten, so the stored data keeps the
                // new text for later calls.
                switch (rfs[this.key2index[kn2]])
                {
                    case "1":
                        rfs[this.key2index[kn2]] = "correct";
                        break;
                    case "0":
                        rfs[this.key2index[kn2]] = "wrong";
                        break;
                }

                if (!blocks.Contains(rfs[this.key2index[kn]]))
                {
                    blocks.Add(rfs[this.key2index[kn]]);
                }
                if (!keys.Contains(rfs[this.key2index[kn2]]))
                {
                    keys.Add(rfs[this.key2index[kn2]]);
                }

                // A row with condition A and code 1 is grouped under "A.correct".
                string key = rfs[this.key2index[kn]] + "." + rfs[this.key2index[kn2]];
                if (!this.conditions.ContainsKey(key))
                {
                    this.conditions.Add(key, new PsychoPyCondition(key));
                }

                foreach (string var in vars)
                {
                    this.conditions[key].add(var, rfs[this.key2index[var]]);
                }
            }

            // Both outcomes are always added, so each block below gets a correct group and a wrong
            // group even if no row had that outcome.
            if (!keys.Contains("correct"))
            {
                keys.Add("correct");
            }
            if (!keys.Contains("wrong"))
            {
                keys.Add("wrong");
            }

            // Fills every block and outcome pair that no row produced with one empty value per
            // variable. If block B had only correct answers, "B.wrong" is created so the output
            // still has its columns.
            foreach (string block in blocks)
            {
                foreach (string key in keys)
                {
                    string groupKey = block + "." + key;
                    if (!this.conditions.ContainsKey(groupKey))
                    {
                        this.conditions.Add(groupKey, new PsychoPyCondition(groupKey));
                        foreach (string var in vars)
                        {
                            this.conditions[groupKey].add(var, "");
                        }
                    }

                }
            }


            this.analyzed = true;

            return true;
        }

        public string[] getKeys()
        {
            return this.key2index.Keys.ToArray();
        }

        public bool saveCSV()
        {
            return this.saveCSV(this.defaultSaveName());
        }

        public bool saveCSVRaw()
        {
            return this.saveCSVRaw(this.defaultSaveName());
        }

        /// <summary>
        /// For data/s1.csv this gives data/analyzed_s1.csv; a bare file name gives analyzed_s1.csv
        /// in the current directory.
        /// </summary>
        public string defaultSaveName() { 
            string dir = Path.GetDirectoryName(this.filename);
            string fname = Path.GetFileName(this.filename);
            return Path.Combine(dir, "analyzed_" + fname);
        }

        public string getFileName()
        {
            return this.filename;
        }

        /// <summary>
        /// とはいってもアルゴリズムへの損傷がつらそうなのでこっちのformatで
        /// </summary>
        public bool saveCSVRaw(string nm)
        {
            if (!this.analyzed)
            {
                return false;
            }

            // Each line starts with a label cell so the group columns line up with the values
            // written below. For the same reason, each data line break is followed by a comma.
            string res = "key,";
            string avg = "average,";
            string data = "data list\r\n,";

            // key 条件 vals
            // とりあえずソートする
            List<string> ks = this.conditions.Keys.ToList();
            // Sorting keeps groups of one block, such as A.correct and A.wrong, together, and
            // makes both header lines and every data row walk the groups in the same order.
            ks.Sort();

            foreach (string key in ks)
            {
                foreach (string k in this.conditions[key].getKeys())
                {
                    // Each header is the group key followed by the variable, as in
                    // A.correct.key_resp.rt, and the average beneath it matches that header.
                    res += key + "." + k + ",";
                    avg += this.conditions[key].getAverage(k) + ",";
                }
            }

            // Each pass writes one row made of the next value from every column. The loop stops
            // after a row where every column had run out, so that all-empty row is still written.
            // An empty cell in the middle of a column does not stop it.
            bool loopContinue = true;
            while (loopContinue)
            {
                List<bool> gaveValues = new List<bool>();

                foreach (string key in ks)
                {
                    foreach (string k in this.conditions[key].getKeys())
                    {
                        // A null result is written as an empty cell, because string concatenation
                        // treats null as empty.
                        string val = this.conditions[key].getNext(k);

                        data += val + ",";
                        gaveValues.Add(val != null);
                    }
                }


               
                data += "\r\n,";
                loopContinue = false;
                // どれかがひとつでもtrueなら。
                foreach (bool gaveValue in gaveValues)
                {
                    if (gaveValue)
                    {
                        loopContinue = gaveValue;
                    }
                }

            }

            // かきこみ。
            StreamWriter sw = new StreamWriter(nm, false, Encoding.GetEncoding("Shift_JIS"));
            sw.WriteLine(res);
            sw.WriteLine(avg);
            sw.WriteLine(data);
            sw.Close();

            return true;
        }

        /// <summary>
        /// CSVへの書き込み
        /// </summary>
        public bool saveCSV(string nm)
        {
            if (!this.analyzed)
            {
                return false;
            }

            // Writes the same header and average lines as saveCSVRaw, but without label cells or
            // per-row values.
            string res = "";
            string avg = "";

            // key 条件 vals
            // とりあえずソートする
            List<string> ks = this.conditions.Keys.ToList();
            ks.Sort();

            foreach (string key in ks)
            {
                foreach (string k in this.conditions[key].getKeys())
                {
                    res += key+"."+k + ",";
                    avg += this.conditions[key].getAverage(k) + ",";
                }
            }

            // かきこみ。
            StreamWriter sw = new StreamWriter(nm, false, Encoding.GetEncoding("Shift_JIS"));
            sw.WriteLine(res);
            sw.WriteLine(avg);
            sw.Close();

            return true;
        }
    }
}
