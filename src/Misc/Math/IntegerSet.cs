using System;
using System.Collections.Generic;
using Misc.Text;

namespace Misc.Math
{
    /// <summary>
    /// Formatting or reading integer ranges.  
    /// </summary>
    public class IntegerSet
    {
        /// <summary>
        /// Formats a group of integer as one or more ranges of integers.  
        /// </summary>
        /// <param name="individualItems">List of integer to format as a range.</param>
        /// <param name="sItemSeparator">Separator for spaces by 2 or 1 space over a span of 2 or 1 respectively.</param>
        /// <param name="sRangeSeparator">Used when a span of integers spans more than 2 numbers.</param>
        /// <returns>String representing input list of integers.  Example: 2,3,4,6,8,9 = "2-4,6,8-9"</returns>
        public static string FormatSelectionString_range(List<int> individualItems, string sItemSeparator, string sRangeSeparator)
        {
            // The result is a flat list of start/end pairs, so element 2i starts and 2i+1 ends
            // range i.
            List<int> lstRanges = CoalesceToRanges(individualItems);
            String sRange = "";
            int nRanges = lstRanges.Count / 2;
            for (int i = 0; i < nRanges; i++)
            {
                string sThis = Number.Format(lstRanges[2 * i]);
                if (lstRanges[2 * i + 1] != lstRanges[2 * i])
                {
                    // A span of two adjacent numbers uses the item separator, so 8,9 gives "8,9"
                    // with "," but 2,3,4 gives "2-4".
                    if (lstRanges[2 * i + 1] - lstRanges[2 * i] > 1)
                        sThis += sRangeSeparator;
                    else
                        sThis += sItemSeparator;
                    //2 ints only separated by 1
                    sThis += Number.Format(lstRanges[2 * i + 1]);
                }
                sRange += sThis;
                // No separator follows the last range, so an empty input gives an empty string.
                if (i < nRanges - 1)
                    sRange += sItemSeparator;
            }
            return sRange;
        }
               

        /// <summary>
        /// Converts a list of pairs of ranges into a list of individual integers.
        /// </summary>
        /// <param name="ranges">[x,y] - where each pair is a range (x must be <= y).  [1,1,3,3] would be the same as [1,3]</param>
        public static List<int> ExpandRangesToItems(List<int> ranges)
        {
            List<int> items = new List<int>();
            int cRange = ranges.Count / 2;
            for (int i = 0; i < cRange; i++)
            {
                // Each pair is inclusive; a pair with start greater than end adds nothing.
                for (int j = ranges[2 * i]; j <= ranges[2 * i + 1]; j++)
                {                    
                    items.Add(j);
                }
            }
            return items;
        }

        /// <summary>
        /// Converts a list of individual integers into a list of pairs of ranges.
        /// </summary>
        /// <param name="individualItems">[1,2,3] - each int must be unique and will be interpreted as a range of 1,1</param>
        /// <returns>[x,y] - where each pair is a range (x must be <= y).  [1,1,3,3] would be the same as [1,3]</returns>
        public static List<int> CoalesceToRanges(List<int> individualItems)
        {
            if (individualItems.Count == 0)
            {
                return new List<int>(0);
            }
            
            List<int> rangesList = new List<int>(individualItems.Count * 2);
            List<int> individuals = new List<int>(individualItems);
            // Sorting a copy leaves the caller's list untouched and lets adjacent values merge in
            // one pass.
            individuals.Sort();
            int nEndRange = individuals[0];
            int nStartRange = individuals[0];
            for (int i = 1; i < individuals.Count; i++)
            {
                int nThis = individuals[i];
                // A gap of more than one closes the current range; a difference of 0 or 1 extends
                // it, so duplicates are absorbed.
                if (nThis - nEndRange > 1)//end current range, and start a new one
                {
                    rangesList.Add(nStartRange); rangesList.Add(nEndRange);
                    nStartRange = nThis; nEndRange = nStartRange;
                }
                else
                    nEndRange = nThis;
            }
            // The final open range is still pending after the loop; example: 2,3,4,6 closes 2-4
            // inside the loop and adds 6-6 here.
            if (rangesList.Count == 0 || nEndRange != rangesList[rangesList.Count - 1])
            {
                rangesList.Add(nStartRange); rangesList.Add(nEndRange);
            }
            return rangesList;
        }        
    }
}
