/*
 * Builds one shared list of two cultures, German (Germany) and neutral English, once in the static
 * constructor, and hands out that same instance through SupportedLanguages.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Ixvivel.RdpManager.Resources.Mui
{
    public class LanguageList : List<CultureInfo>
    {
        private static readonly LanguageList List;

        /// <summary>
        /// static contructor
        /// </summary>
        static LanguageList()
        {
            List = new LanguageList();

            // Items keep the order they are added in, so de-DE sits at index 0 and en at index 1.
            List.Add(new CultureInfo("de-DE"));
            List.Add(new CultureInfo("en"));

        }

        /// <summary>
        /// pulic accessable list of culture info
        /// </summary>
        public static LanguageList SupportedLanguages
        {
            get { return List; }
        }
    }
}
