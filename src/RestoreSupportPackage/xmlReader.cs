using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RestoreSupportPackage
{
    class xmlReader
    {
        List<string> allEntries = new List<string>();

        public xmlReader(string filespec, ref string errors)
        {
            if(!File.Exists(filespec))
            {
                errors = string.Format("{0} doesn't exist", filespec);
                return;
            }

            using (StreamReader sr = new StreamReader(filespec))
            {
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    // Null characters are stripped, and empty lines are skipped and never counted,
                    // so line numbers refer to non-empty lines.
                    line = line.Replace("\0", "");
                    if (string.IsNullOrEmpty(line) == false) // Ignore any empty lines
                    {
                        allEntries.Add(line);
                    }
                }
            }
        }

        /// <summary>
        /// Get a value located between &lt;FIELD&gt; marks starting after a lineNumber. If we find the field, we
        /// return the lineNumber thru the xmlData interface so that the next field search start at lineNumber;
        /// This is e.g. a list, FIELD1 may only occur with the fields related to it, so they need to be in there
        /// list in the config .xml file
        /// </summary>
        /// <param name="keys">
        /// keys.searchValues: list of FIELDS.
        /// keys.lineNumberStartSearch: the search starts at this line
        /// keys.lineNumberFoundAt: out param. The next searches will start at lineNumberFoundAt
        /// keys.returnValue: out param. This is the value of the last field.
        /// </param>
        public xmlData getValue(ref xmlData keys)
        {
            // This is the same object as keys, so the results are written to the caller's
            // instance.
            xmlData xKeys = keys;

            try
            {
                int id = 0;
                string searchFor = "<" + keys.searchValues[id++] + ">";
                for (int i = 0; i < allEntries.Count; i++)
                {
                    if(i >= keys.lineNumberStartSearch)
                    {
                        if (allEntries[i].Contains(searchFor))
                        {
                            string[] str = allEntries[i].Split('>');
                            string[] returnValue = str[1].Split('<');

                            // Only after every field has been matched are the value and line
                            // stored. If any field is missing, returnValue and lineNumberFoundAt
                            // keep their previous values.
                            if(id >= keys.searchValues.Count())
                            {
                                xKeys.returnValue = returnValue[0].Trim();
                                xKeys.lineNumberFoundAt = i;
                                break;
                            }
                            searchFor = "<" + keys.searchValues[id++] + ">";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors such as an empty searchValues or a line without '>' are traced and
                // swallowed, and the keys are returned unchanged.
                Program.TraceLine_Forced("Exception in XmlReader.getValue: {0}", ex.Message);
            }
            return xKeys;
        }
    }

    public class xmlData
    {
        /// <summary>
        /// This is the list of values that we're going to extract from the file.
        /// </summary>
        public string[] searchValues;

        /// <summary>
        /// This is what xmlReader.getValue found
        /// </summary>
        public int lineNumberFoundAt;

        /// <summary>
        /// This is where getValue started searching.
        /// </summary>
        public int lineNumberStartSearch;

        /// <summary>
        /// This is the value of the last searchvalue
        /// </summary>
        public string returnValue;

        public xmlData(string[] searchValues_, int startSearchAtLine)
        {
            this.searchValues = searchValues_;
            this.lineNumberStartSearch = startSearchAtLine;
        }
    }
}
