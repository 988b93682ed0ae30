// Stand-in for VectorDraw (a CAD system that can't be had here): the table of user interface texts (property names,
// categories, descriptions) loaded from a text file of "key=value" lines (a tab may stand for "=").
using System.Collections.Generic;
using System.IO;

namespace VectorDraw.Serialize
{
    public class GlobalizedDictionary
    {
        readonly Dictionary<string, string> mTexts = new Dictionary<string, string>();

        /// <summary>The texts in use.</summary>
        public static GlobalizedDictionary Dictionary { get; set; }

        public GlobalizedDictionary(string fileName)
        {
            foreach (string line in File.ReadAllLines(fileName))
            {
                int i = line.IndexOfAny(new[] { '=', '\t' });
                if (i > 0) mTexts[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
            }
        }

        /// <summary>The text of the key, or the key itself when the table has none.</summary>
        public string this[string key]
        {
            get { string s; return key != null && mTexts.TryGetValue(key, out s) ? s : key; }
        }

        /// <summary>The text of the key in the table in use, or the key itself.</summary>
        public static string Translate(string key) { return Dictionary != null ? Dictionary[key] : key; }
    }
}
