using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Xml;

namespace Ixvivel.Common.Settings
{
    /// <summary>
    /// Keeps an INI file as a list of lines in memory. Edits change only this list until Save
    /// writes every line back. Lookups skip lines that begin with a comment character after
    /// optional whitespace.
    /// </summary>
    public class IniFile
    {
        private List<string> lines = new List<string>();
        private string fileName = "";

        private string CommentCharacters = "#;";
        private string regCommentStr = "";

        Regex regEntry;
        Regex regCaption;

        #region construction functions
        public IniFile()
        {
            // Matches an optional trailing comment that starts with any character of
            // CommentCharacters. Those characters are placed inside a regex character class, so
            // adding ']', '^', '-' or '\' would change the pattern.
            regCommentStr = @"(\s*[" + CommentCharacters + @"](?<comment>.*))?";
            // The value must be non-empty and may not contain '=', '#' or ';'. So "Key=" or
            // "Url=a=b" do not match, and exportToXml skips them. For example, "Port = 8080 ;
            // main" gives entry "Port " and value " 8080 ".
            regEntry = new Regex(@"^[ \t]*(?<entry>([^=])+)=(?<value>([^=" + CommentCharacters + "])+)" + regCommentStr + "$");
            regCaption = new Regex(@"^[ \t]*(\[(?<caption>([^\]])+)\]){1}" + regCommentStr + "$");
        }

        public IniFile(string filename)
            : this()
        {
            if (!File.Exists(filename))
            {
                // Throws a plain IOException, not FileNotFoundException.
                throw new IOException("File " + filename + "  not found");
            }

            FileName = filename;
        }
        #endregion

        #region properties
        public string FileName
        {
            get { return this.fileName; }
            set
            {
                // The file is reloaded only when the name changes, so assigning the same name
                // keeps unsaved edits. Trailing whitespace on each line is dropped when loading.
                if (this.fileName != value)
                {
                    this.lines.Clear();

                    using (StreamReader file = new StreamReader(value))
                    {
                        while (!file.EndOfStream)
                        {
                            this.lines.Add(file.ReadLine().TrimEnd(null));
                        }
                    }
                }
                this.fileName = value;
            }
        }

        public string Directory
        {
            get { return Path.GetDirectoryName(this.fileName); }
        }

        #endregion


        #region internal functions
        /// <summary>
        /// Search a caption ("[name caption]") in this.lines and return the line
        /// where it is found or -1
        /// </summary>
        /// <param name="Caption">Caption string wanted without "[" or "]" </param>
        private int SearchCaptionLine(string Caption, bool CaseSensitive)
        {
            if (!CaseSensitive)
            {
                Caption = Caption.ToLower();
            }

            // walk through all lines of the file
            for (int CaptionLine = 0; CaptionLine < this.lines.Count; CaptionLine++)
            {
                string curLine = this.lines[CaptionLine].Trim();
                if (curLine != "")
                {
                    if (!CaseSensitive)
                    {
                        curLine = curLine.ToLower();
                    }

                    // The whole trimmed line must equal "[Caption]", so "[Main] ; note" and "[
                    // Main ]" are not found here, although getAllCaptions lists them. The first
                    // match wins.
                    if (curLine == "[" + Caption + "]")
                    {
                        return CaptionLine;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Search a entry ("entry = value") in the caption (this.lines) and return the line
        /// where it is found or -1
        /// </summary>
        /// <param name="Caption">Caption of the entry to search for</param>
        /// <param name="Entry">Name of the entry wanted</param>
        private int SearchEntryLine(string Caption, string Entry, bool CaseSensitive)
        {
            // The caption is always compared case-insensitively. CaseSensitive applies only to the
            // entry name.
            Caption = Caption.ToLower();

            if (!CaseSensitive)
            {
                Entry = Entry.ToLower();
            }

            int CaptionLine = SearchCaptionLine(Caption, false);
            if (CaptionLine < 0)
            {
                return -1;
            }

            for (int Line = CaptionLine + 1; Line < this.lines.Count; Line++)
            {
                string curLine = this.lines[Line].Trim();
                if (curLine != "")
                {

                    if (!CaseSensitive)
                    {
                        curLine = curLine.ToLower();
                    }

                    if (curLine.StartsWith("["))
                    {
                        return -1;
                    }
                    else if (!Regex.IsMatch(curLine,"^[ \\t]*[" + CommentCharacters + "]"))
                    {
                        // The name must be followed by '=' (after optional whitespace) or end the
                        // line, so "Port" does not find "PortRange=1".
                        if (IsEntryLine(curLine, Entry))
                        {
                            return Line;
                        }
                    }
                }
            }
            return -1;
        }

        private static bool IsEntryLine(string line, string entry)
        {
            if (!line.StartsWith(entry))
            {
                return false;
            }
            string rest = line.Substring(entry.Length).TrimStart();
            return rest == "" || rest.StartsWith("=");
        }
        #endregion


        #region public functions

        /// <summary>
        /// set a comment chars ahead a entry line
        /// </summary>
        /// <param name="Caption"></param>
        /// <param name="Entry"></param>
        public bool commentValue(string Caption, string Entry, bool CaseSensitive)
        {
            int EntryLine = SearchEntryLine(Caption, Entry, CaseSensitive);
            if (EntryLine < 0)
            {
                return false;
            }

            // Prefixes the first comment character. Lookups then skip this line, so a second call
            // hits the next matching line or returns false.
            this.lines[EntryLine] = CommentCharacters[0] + this.lines[EntryLine];

            return true;
        }

        /// <summary>
        /// delete a entry line
        /// </summary>
        /// <param name="Caption"></param>
        /// <param name="Entry"></param>
        public bool deleteValue(string Caption, string Entry, bool CaseSensitive)
        {
            int EntryLine = SearchEntryLine(Caption, Entry, CaseSensitive);
            if (EntryLine < 0)
            {
                return false;
            }

            // Removes only the first matching line.
            this.lines.RemoveAt(EntryLine);

            return true;
        }

        /// <summary>
        /// get a value of a entry
        /// </summary>
        /// <param name="Caption"></param>
        /// <param name="Entry"></param>
        public string getValue(string Caption, string Entry, bool CaseSensitive)
        {
            int EntryLine = SearchEntryLine(Caption, Entry, CaseSensitive);
            if (EntryLine < 0)
            {
                return "";
            }

            int EqPos = this.lines[EntryLine].IndexOf("=");
            if (EqPos < 0)
            {
                return "";
            }

            // Returns everything after the first '=', including any inline comment: "Port = 8080 ;
            // main" gives "8080 ; main". A missing entry and an empty value both return "".
            return this.lines[EntryLine].Substring(EqPos + 1).Trim();
        }


        /// <summary>
        /// set a value
        /// </summary>
        /// <param name="Caption"></param>
        /// <param name="Entry"></param>
        /// <param name="Value"></param>
        public bool setValue(string Caption, string Entry, string Value, bool CaseSensitive)
        {
            // The caption is lowered before it might be added, so a new caption is written in
            // lower case. Without CaseSensitive, the entry name is written in lower case too.
            Caption = Caption.ToLower();
            if (!CaseSensitive)
            {
                Entry = Entry.ToLower();
            }

            // if we find a comment we save in insert a new line in his place if needed
            int CommentLine = -1;

            // we search the caption
            int CaptionLine = SearchCaptionLine(Caption, false);

            // if the caption missing we add a caption and the entry 
            if (CaptionLine < 0)
            {
                // A missing caption is appended at the end of the file, followed by the entry.
                this.lines.Add("[" + Caption + "]");
                this.lines.Add(Entry + "=" + Value);

                return true;
            }

            int EntryLine = SearchEntryLine(Caption, Entry, CaseSensitive);

            // if we find the right entry line
            for (int Line = CaptionLine + 1; Line < this.lines.Count; Line++)
            {
                string curLine = this.lines[Line].Trim();
                if (!CaseSensitive)
                {
                    curLine = curLine.ToLower();
                }
                if (curLine != "")
                {
                    // for new entries
                    if (curLine.StartsWith("["))
                    {
                        // Reaching the next caption inserts the entry directly above it. A
                        // remembered comment line only takes effect when the section runs to the
                        // end of the file.
                        this.lines.Insert(Line, Entry + "=" + Value);
                        return true;
                    }

                    // if entry not exist we support to find a comment before
                    if (EntryLine < 0 && Regex.IsMatch(curLine, "^[ \\t]*[" + CommentCharacters + "]"))
                    {
                        // Strips the single comment character. With CaseSensitive false, curLine
                        // was lowered, so Value is compared with lowered text and the uncommented
                        // line is written in lower case.
                        string commentLine = curLine.Substring(1).Trim();
                        if (IsEntryLine(commentLine, Entry))
                        {
                            int eqPos = commentLine.IndexOf("=");
                            if (eqPos > 0)
                            {
                                if (Value == commentLine.Substring(eqPos + 1).Trim())
                                {
                                    //Commented Value exists with the same value
                                    //We just uncomment this line
                                    this.lines[Line] = commentLine;
                                    return true;
                                }
                            }
                            //The comment holds no matching value
                            CommentLine = Line;
                            //We continue and save the line
                        }

                    }
                    else if (IsEntryLine(curLine, Entry))
                    {
                        this.lines[Line] = Entry + "=" + Value;
                        return true;
                    }
                }
            }

            // CommentLine is always below the caption line, so "> 0" means a comment was found.
            // Otherwise the entry goes directly under the caption.
            if (CommentLine > 0)
            {
                //a Comment exists we add the value just behind
                this.lines.Insert(CommentLine + 1, Entry + "=" + Value);
            }
            else
            {
                //we could not find the entry (neither as entry nor commented) so we add it at the start of the caption
                this.lines.Insert(CaptionLine + 1, Entry + "=" + Value);
            }

            return true;
        }

        /// <summary>
        /// return the content of a caption as a sorted list
        /// </summary>
        /// <param name="Caption"></param>
        public SortedList<string, string> getCaption(string Caption)
        {
            SortedList<string, string> tList = new SortedList<string, string>();
            bool found = false;

            // walk through all lines of the file after founding the caption
            for (int Line = 0; Line < this.lines.Count; Line++)
            {
                string curLine = this.lines[Line].Trim();
                if (curLine != "")
                {
                    if (!found)
                    {
                        // The caption is matched case-insensitively. If it is not found, an empty
                        // list is returned.
                        if (curLine.ToLower() == ("[" + Caption + "]").ToLower())
                        {
                            found = true;
                        }
                    }
                    else
                    {
                        // until the end of this caption
                        if (curLine.StartsWith("["))
                        {
                            break;
                        }

                        if (!Regex.IsMatch(curLine, "^[ \\t]*[" + CommentCharacters + "]"))
                        {
                            int eqPos = curLine.IndexOf("=");
                            if (eqPos < 0)
                            {
                                // SortedList.Add throws ArgumentException on a duplicate key
                                // within the section. Keys keep their case as written, and a line
                                // without '=' becomes a key with an empty value.
                                tList.Add(curLine, "");
                            }
                            else
                            {
                                tList.Add(curLine.Substring(0, eqPos).Trim(), curLine.Substring(eqPos + 1).Trim());
                            }
                        }
                    }
                }
            }
            return tList;
        }

        /// <summary>
        /// return a List containig all caption names
        /// </summary>
        public List<string> getAllCaptions()
        {
            List<string> tList = new List<string>();

            // walk through all lines of the file
            for (int Line = 0; Line < this.lines.Count; Line++)
            {
                // The regex allows a trailing comment after the caption. Duplicates are kept, in
                // file order.
                Match m = regCaption.Match(this.lines[Line]);
                if (m.Success)
                {
                    tList.Add(m.Groups["caption"].Value.Trim());
                }
            }
            return tList;
        }

        /// <summary>
        /// Write to filesystem
        /// </summary>
        public bool Save()
        {
            if (this.fileName == "")
            {
                return false;
            }

            try
            {
                // Overwrites the whole file using StreamWriter's default UTF-8 encoding. Every
                // failure is rethrown as an IOException, but only IO failures keep the inner
                // exception.
                using (StreamWriter outfile = new StreamWriter(this.fileName))
                {
                    foreach (string curLine in this.lines)
                    {
                        outfile.WriteLine(curLine);
                    }
                }
            }
            catch (IOException ioex)
            {
                throw new IOException("Fehler beim Schreiben der Datei " + fileName, ioex);
            }
            catch
            {
                throw new IOException("Fehler beim Schreiben der Datei " + fileName);
            }

            return true;
        }

        #endregion

        public XmlDocument exportToXml()
        {
            XmlDocument xml = new XmlDocument();
            // The root element is named after the file name without extension. CreateElement
            // throws XmlException for a name that is not a valid XML name, such as one with spaces
            // or a leading digit; captions and entry names face the same limit.
            XmlElement rootElement = xml.CreateElement(Path.GetFileNameWithoutExtension(this.fileName));
            xml.AppendChild(rootElement);

            XmlElement captionElement = null;
            for (int Line = 0; Line < this.lines.Count; Line++)
            {
                Match entryMatch = regEntry.Match(this.lines[Line]);
                Match captionMatch = regCaption.Match(this.lines[Line]);

                if (captionMatch.Success)
                {
                    captionElement = xml.CreateElement(captionMatch.Groups["caption"].Value.Trim());
                    rootElement.AppendChild(captionElement);
                }
                else if (entryMatch.Success)
                {
                    XmlElement curElement = xml.CreateElement(entryMatch.Groups["entry"].Value.Trim());
                    // InnerText stores the value as plain text, so '&' and '<' are escaped.
                    curElement.InnerText = entryMatch.Groups["value"].Value.Trim();
                    // Entries that come before the first caption go directly under the root
                    // element.
                    if (captionElement == null)
                    {
                        rootElement.AppendChild(curElement);
                    }
                    else
                    {
                        captionElement.AppendChild(curElement);
                    }
                }

            }
            return xml;
        }
    }
}
