using System.Collections.Generic;
using System.Globalization;

namespace PsychoPyCSVParser
{
    /// <summary>
    /// One group of rows, such as "A.correct": the values of each measured column, in order.
    /// </summary>
    public class PsychoPyCondition
    {
        private List<string> keys = new List<string>();
        private Dictionary<string, List<string>> values = new Dictionary<string, List<string>>();
        private Dictionary<string, int> nextIndex = new Dictionary<string, int>();

        /// <param name="key">the group's name; the caller keeps it as its dictionary key</param>
        public PsychoPyCondition(string key)
        {
        }

        public void add(string var, string value)
        {
            if (!this.values.ContainsKey(var))
            {
                this.keys.Add(var);
                this.values[var] = new List<string>();
                this.nextIndex[var] = 0;
            }
            this.values[var].Add(value);
        }

        public List<string> getKeys()
        {
            return this.keys;
        }

        /// <summary>
        /// Mean of the cells that are numbers ('.' decimals), or "" when there is none.
        /// </summary>
        public string getAverage(string k)
        {
            double sum = 0;
            int count = 0;
            foreach (string v in this.values[k])
            {
                double d;
                if (double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                {
                    sum += d;
                    count++;
                }
            }
            if (count == 0)
            {
                return "";
            }
            return (sum / count).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// k's values one per call, then null once all have been given, so an empty cell is
        /// told apart from the end.
        /// </summary>
        public string getNext(string k)
        {
            int i = this.nextIndex[k];
            if (i >= this.values[k].Count)
            {
                return null;
            }
            this.nextIndex[k] = i + 1;
            return this.values[k][i];
        }
    }
}
