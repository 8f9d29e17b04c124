/*
 * MachinePartFilter matches a name id against a list of single ids or inclusive min/max pairs
 * stored flat in NameIDRanges; SearchFilter groups the criteria used when extracting records.
 * SearchFilter's copy constructor shares the info objects but gives each machine-part filter its
 * own lists, so editing a copy's id lists leaves the source unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms.Design;

using Misc.Collections;
using Misc;
using Misc.Intellispec;
using Misc.DateAndTime;

namespace DefectDB
{
	/// <summary>
	/// This class has the definition used to filter out the data while extracting from the database.
	/// It will have all the parameters that are allowed to be used as filters 
	/// </summary>
	public class MachinePartFilter
	{
		public readonly List<int> IndividualNameIDs = new List<int>();
		public readonly List<int> NameIDRanges = new List<int>();
		public bool Enabled = true;

		public MachinePartFilter()
		{
		}

		public MachinePartFilter(MachinePartFilter src)
		{
			IndividualNameIDs = new List<int>(src.IndividualNameIDs);
			NameIDRanges = new List<int>(src.NameIDRanges);
			Enabled = src.Enabled;
		}

		public bool IsFiltering()
		{
			return Enabled && (IndividualNameIDs.Count + NameIDRanges.Count) > 0;
		}

		/// <summary>
		/// Enabled is not consulted here, only in IsFiltering.
		/// </summary>
		public bool Contains(int id)
		{
			if (IndividualNameIDs.Contains(id)) 
				return true;

			// Pairs are read as (min, max) at even and odd indexes; an odd trailing element is
			// skipped by the integer division.
			for (int i = 0; i < NameIDRanges.Count / 2; ++i)
			{
				int min = NameIDRanges[2 * i];
				int max = NameIDRanges[2 * i + 1];
				if (min <= id && id <= max)
					return true;
			}

			return false;
		}

		public void AddRanges(List<int> ranges)
		{
			for (int i = 0; i < ranges.Count / 2; ++i)
			{
				int min = ranges[2*i];
				int max = ranges[2*i + 1];
				// Spans wider than one step stay as ranges, e.g. 5..9; 5..6 becomes ids 5 and 6,
				// and 7..7 adds 7 once.
				if (max - min > 1)
				{
					NameIDRanges.Add(min);
					NameIDRanges.Add(max);
				}
				else
				{
					IndividualNameIDs.Add(min);
					if (max != min)
						IndividualNameIDs.Add(max);
				}
			}
		}
	}
	
	public class SearchFilter 
	{
		public InspectionInfo InspectionFilter = null;
		public SensorInfo SensorFilter = null;
		public PartProgramInfo PartProgramFilter = null;
		public InspectionTypeInfo InspectionTypeFilter;
		public DateTime StartDateFilter = default(DateTime);
		public DateTime EndDateFilter = default(DateTime);
		public MachinePartFilter[] MPFilter = null;

		public SearchFilter() {}
		public SearchFilter(SearchFilter src)
		{
			InspectionFilter = src.InspectionFilter;
			SensorFilter = src.SensorFilter;
			PartProgramFilter = src.PartProgramFilter;
			InspectionTypeFilter = src.InspectionTypeFilter;
			StartDateFilter = src.StartDateFilter;
			EndDateFilter = src.EndDateFilter;

			// A null MPFilter stays null in the copy.
			if (src.MPFilter != null)
			{
				MPFilter = new MachinePartFilter[src.MPFilter.Length];
				for (int i = 0; i < MPFilter.Length; ++i )
					MPFilter[i] = new MachinePartFilter(src.MPFilter[i]);
			}
		}

	}
}
