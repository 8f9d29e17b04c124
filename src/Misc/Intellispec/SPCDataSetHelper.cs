using System;
using System.Text.RegularExpressions;


namespace Misc.Intellispec
{
    /// <summary>
    /// A helper class for serializing and de-serializing SPCDataSet objects
    /// </summary>
    public static class SPCDataSetHelper
    {

        /// <summary>
        /// Maps a single data-set value to its flag in SPCDataSets; anything not Continuous or
        /// LastN, undefined_ included, becomes None, so it adds no bits when OR-ed into a set.
        /// </summary>
        public static SPCDataSets Convert(SPCDataSet dataSet)
        {
            switch(dataSet)
            {
                case SPCDataSet.Continuous:
                    return SPCDataSets.Continuous;
                case SPCDataSet.LastN:
                    return SPCDataSets.LastN;
                default:
                    return SPCDataSets.None;
            }
        }

        /// <summary>
        /// An utility function, converts a set of flags [ "Continuos" | "LastN" ]
        ///     into the equal SPCDataSet value
        /// </summary>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        public static SPCDataSet Convert(SPCDataSets dataSet)
        {
            // Only a flag value with exactly one bit set matches a case; a combination such as
            // Continuous|LastN, or None, yields undefined_.
            switch (dataSet)
            {
                case SPCDataSets.Continuous:
                    return SPCDataSet.Continuous;
                case SPCDataSets.LastN:
                    return SPCDataSet.LastN;
            }
            return SPCDataSet.undefined_;
        }

        public static bool HasDataSet(SPCDataSets dataSets, SPCDataSet dataSet)
        {
            // True when the flag for dataSet is present in dataSets. Because undefined_ maps to
            // None, this is always false for undefined_.
            return (dataSets & Convert(dataSet)) != 0;
        }


        public static bool IsProperDataSet(SPCDataSet dataSet)
        {
            return dataSet != SPCDataSet.undefined_;
        }


        /// <summary>
        /// Convert the dataset type to its string representation 
        /// </summary>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        public static string Serialize(SPCDataSet dataSet)
        {
            switch (dataSet)
            {
                case SPCDataSet.Continuous:
                    return "Continuous";
                case SPCDataSet.LastN:
                    return "LastN";
            }
            // Any other value, undefined_ included, falls back to the enum's own name, which
            // TryParse will not accept back.
            return dataSet.ToString();
        }


        /// <summary>
        /// Parse a string representation of SPCDataSet and return boolean
        /// indicating if the string has been parsed successfully
        /// </summary>
        /// <param name="s"></param>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        public static bool TryParse(string s, out SPCDataSet dataSet)
        {
            // Matching is case-sensitive and exact, with no trimming, so " LastN" or "lastn" fails
            // and leaves undefined_.
            switch (s)
            {
                case "Continuous":
                    dataSet = SPCDataSet.Continuous;
                    return true;
                case "LastN":
                    dataSet = SPCDataSet.LastN;
                    return true;
            }
            dataSet = SPCDataSet.undefined_;
            return false;
        }


        public static bool TryParse(string s, out SPCDataSets dataSets)
        {
            int ndxEnd = 0;
            // s must not be null, since s.Length is read before any check.
            return TryParse(s, 0, s.Length, out ndxEnd, out dataSets);
        }


        /// <summary>
        /// Parses a list such as "(LastN,Continuous)" from the range starting at ndxStart. Text
        /// before the first '(' is skipped, and "()" parses as None. On success ndxEnd is the index
        /// of the closing ')'; on failure it stays at ndxStart.
        /// </summary>
        public static bool TryParse(string s, int ndxStart, int length, out int ndxEnd, out SPCDataSets dataSets)
        {
            dataSets = SPCDataSets.None;
            ndxEnd = ndxStart;

            //try locate the beginning of a set
            int ndxSet = -1;
            int i;
            for (i = ndxStart; i < (ndxStart + length); i++)
            {
                if (s[i] == '(')
                {
                    ndxSet = i;
                    break;
                }
            }

            bool success = (ndxSet >= 0);
            if (success)
            {
                // The regex jumps over anything it does not match, so stray text between tokens is
                // ignored rather than rejected. A missing ')' ends the matches and makes the parse
                // fail.
                string patString = @"(Continuous|LastN|\,|\))";
                Regex pattern = new Regex(patString, RegexOptions.Singleline);

                //try to match the content of the set
                var match = pattern.Match(s, ndxSet + 1, (ndxStart + length) - (ndxSet + 1));
                success = match.Success; 
                while (success && match.Value != ")")
                {
                    // Commas are only separators. Repeated or trailing commas, as in "(LastN,,)",
                    // are accepted.
                    if (match.Value == ",")
                    {
                        match = match.NextMatch();
                        success = match.Success;
                        continue;
                    }
                    SPCDataSet dataSet;
                    success &= TryParse(match.Value, out dataSet);
                    if (success)
                    {
                        // Flags are OR-ed in, so a duplicate such as "(LastN,LastN)" gives the
                        // same set as a single entry.
                        dataSets |= Convert(dataSet);
                        match = match.NextMatch();
                        success = match.Success;
                    }
                }

                if (success)
                {
                    ndxEnd = match.Index; // position of the closing ')'
                }
            }

            return success;
        }


        /// <summary>
        /// Serialize a set of datasets and return a textual representation 
        /// of that set
        /// </summary>
        /// <param name="dataSets"></param>
        /// <returns></returns>
        public static string Serialize(SPCDataSets dataSets)
        {
            if (dataSets == SPCDataSets.None)
            {
                return "()";
            }

            string description = "(";
            // Each matched flag is cleared from dataSets, so the last element written gets ")" in
            // place of ",". For example, Continuous|LastN gives "(Continuous,LastN)" in enum
            // declaration order. Bits that no SPCDataSet maps to are never cleared, and if they
            // are present the closing ")" is never written.
            foreach(SPCDataSet dataSet in Enum.GetValues(typeof(SPCDataSet)))
            {
                var element = Convert(dataSet);
                if ((element & dataSets) != 0)
                {
                    dataSets &= ~element;
                    if (IsProperDataSet(dataSet))
                    {
                        description += Serialize(dataSet) + (dataSets != 0 ? "," : ")");
                    }
                }
            }
            return description;
        }

    }

}
