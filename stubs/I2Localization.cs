// Stand-in for the I2 Localization plug-in (third-party): looks terms up in the game's term table,
// src/Resources/I2Languages.csv (header Key,English; one term a row, the text after the first comma).
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        static Dictionary<string, string> terms;

        /// <summary>The table holds English only, so every language reads the English text; unknown terms give null.</summary>
        public static string GetTranslation(string term, bool fixForRightToLeft, int maxLineLength, bool ignoreNumbers, bool applyParameters, GameObject parametersRoot, string language)
        {
            if (terms == null)
            {
                terms = new Dictionary<string, string>();
                using (StreamReader reader = new StreamReader(typeof(LocalizationManager).Assembly.GetManifestResourceStream("I2Languages.csv")))
                {
                    reader.ReadLine();
                    for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                    {
                        string[] cells = line.Split(new[] { ',' }, 2);
                        terms[cells[0]] = cells[1];
                    }
                }
            }
            string text;
            return terms.TryGetValue(term, out text) ? text : null;
        }

        public static string GetTermTranslation(string term)
        {
            return GetTranslation(term, true, 0, true, false, null, null);
        }
    }
}
