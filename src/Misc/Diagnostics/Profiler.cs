using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Text;
using Misc.Timing;
using Misc.Exceptions;
using System.Linq;
using System.IO;

namespace Misc.Diagnostics
{
	/// <summary>
	/// Provides detailed time profiling of a computational sequence
	/// Will profile any number of sections that can be entered in sequence.
	/// Can also record all individual passes or just the summatory.
	/// <para>
	/// <see cref="Profiler"/> is split into region that me be arbitrarily named by used. For simiplicity, most examples will
	/// show how to track before/after times. The user is entirely responsible for correct usage of the regions. Conceptually
	/// the regions are supposed to be mutually exclusive. They may be entered sequntally or nested arbitrarily.
	/// </para>
	/// </summary>
	public sealed class Profiler
	{
		#region Fields
		private const string separator = " ";

		private Stopwatch[]			sw;
		private bool[]				insideRegion;
		private long[]				ticks;
		private long[]				minTicks;
		private long[]				maxTicks;
		private int[]				passCount;
		private PassInfo[]			individualPassInfo;
		private readonly string[]	regionNames;
		#endregion Fields

		#region Others
		public long			getTicks(int k)  { return ticks[k]; }
		public double		getTime_ms(int k)    { return StopWatchHelper.ms (ticks[k]); }
		public long			getMinTicks(int k) {return minTicks[k]; }
		public long			getMaxTicks(int k) { return maxTicks[k]; }
		public int			getPassCount(int k) {return passCount[k]; }
		public string		getRegionName (int k) { return regionNames[k]; }
		#endregion Others

		#region Constructors
		private Profiler (int nRegions, bool initNames)
		{
			ticks = new long[nRegions];
			minTicks = new long[nRegions];
			// Starting at long.MaxValue lets the first pass always become the minimum; a region
			// with no passes keeps this value.
			for (int k = 0; k < minTicks.Length; k++)
				minTicks[k] = long.MaxValue;
			maxTicks = new long[nRegions];
			sw = new Stopwatch[nRegions];
			passCount = new int[nRegions];
			insideRegion = new bool[nRegions];
			individualPassInfo = new PassInfo[nRegions];
			for (int k = 0; k < sw.Length; k++)
				sw[k] = new Stopwatch ();

			// When false, the calling constructor must assign the readonly regionNames in its own
			// body.
			if (initNames) {
				regionNames = new string[nRegions];
				for (int k = 0; k < nRegions; k++)
					regionNames[k] = string.Format ("#{0}", k);
			}
		}

		/// <summary>
		/// Creates a profiler with <paramref name="nRegions"/> regions named #0, #1, etc.
		/// </summary>
		/// <param name="nRegions">number of regions</param>
		public Profiler (int nRegions)
			: this (nRegions, true)
		{
		}

		/// <summary>
		/// Creates a profiler with one region per name.
		/// </summary>
		/// <param name="regionNames">region names</param>
		public Profiler (params string[] regionNames)
			: this (regionNames.Length, false)
		{
			// Copies the array so later changes to the caller's array do not rename regions.
			this.regionNames = new string[regionNames.Length];
			regionNames.CopyTo (this.regionNames, 0);
		}

		/// <summary>
		/// Creates a profiler with one region per value of the enumeration type of <paramref name="regions"/>.
		/// </summary>
		/// <param name="regions">any value of the enumeration type</param>
		public Profiler (Enum regions)
			: this (Enum.GetValues (regions.GetType ()).Length, false)
		{
			System.Array values = Enum.GetValues (regions.GetType ());
			regionNames = new string[sw.Length];
			// Index k follows Enum.GetValues order, which is sorted by value; casting an enum
			// member to int gives its region index only when values run 0, 1, 2, ...
			for (int k = 0; k < values.Length; k++)
				regionNames[k] = values.GetValue (k).ToString ();
		}
		#endregion Constructors

		#region Basic Profiling Methods
		/// <summary>
		/// Returns the name of region <paramref name="k"/>, or its index if no names are set.
		/// </summary>
		public string getRegionLabel (int k)
		{
			if (regionNames != null)
				return regionNames[k];
			return k.ToString ();
		}

		/// <summary>
		/// Records the time of each individual pass through region <paramref name="k"/>.
		/// </summary>
		public void recordIndividualPasses (int k, int maxPasses)
		{
			// Holds at most maxPasses entries; passes beyond that before clearRegion are not
			// recorded individually.
			individualPassInfo[k] = new PassInfo (maxPasses);
		}

		public void enterRegion (int k)
		{
			// The insideRegion flag, not the Stopwatch, enforces strict enter/exit pairing per
			// region.
			if (insideRegion[k])
				throw new InvalidStateException ("Already inside region '{0}.'", getRegionLabel (k));

			insideRegion[k] = true;
			// Reset so the stopwatch times this pass only; the running total lives in ticks[k].
			sw[k].Reset ();
			sw[k].Start ();
		}

		public void exitRegion (int k)
		{
			if (!insideRegion[k])
				throw new InvalidStateException ("Not inside region '{0}.'", getRegionLabel (k));

			insideRegion[k] = false;
			sw[k].Stop ();

			long elapsed = sw[k].ElapsedTicks;
			ticks[k] += elapsed;
			if (elapsed < minTicks[k])
				minTicks[k] = elapsed;
			if (elapsed > maxTicks[k])
				maxTicks[k] = elapsed;
			if (individualPassInfo[k] != null)
				individualPassInfo[k].setNextTicks (elapsed);
			passCount[k]++;
		}

		public void nextRegion (int kExit, int kEnter)
		{
			exitRegion (kExit);
			// Exit first, so kExit == kEnter closes and reopens the same region, counting one
			// pass.
			enterRegion (kEnter);
		}

		public void clear ()
		{
			for (int k = 0; k < ticks.Length; k++)
				clearRegion (k);
		}

		public void clearRegion (int k)
		{
			ticks[k] = 0;
			minTicks[k] = long.MaxValue;
			maxTicks[k] = 0;
			passCount[k] = 0;
			if (individualPassInfo[k] != null)
				individualPassInfo[k].reset ();
			sw[k].Reset ();
			// A region cleared while entered is left outside, so its pending exitRegion throws.
			insideRegion[k] = false;
		}
		#endregion Basic Profiling Methods
		
		#region Display methods

		StringBuilder sb = new StringBuilder();

		// When we break titles apart, we need it to write information incrementally
		// 
		string [] titles = { "Date/Time", "Region", "Avg-Per-Pass[ms]", "Min-Per-Pass[ms]", "Max-Per-Pass[ms]", "Num-Passes", "Total[ms]", "Dominant"};

		public void writeTitle (ProcessLine processLine, params AuxData[] auxData)
		{
			processLine ("Execution environment = " + RuntimeUtils.ExecutionEnvironment ());

			StringBuilder line = new StringBuilder ();
			for (int k = 0; k < titles.Length - 1; k++)
				line.Append (titles[k]).Append (separator);
			foreach (AuxData aux in auxData)
				line.Append (aux.Title).Append (separator);
			line.Append (titles[titles.Length - 1]);
			processLine (line.ToString ());
		}

		public void write (ProcessLine processLine, params AuxData[] auxData)
		{
			StringBuilder line = new StringBuilder ();
			long dominantTicks = -1;
			int dominant = -1;

			for (int k = 0; k < regionNames.Length; k++) {
				// Regions with no recorded ticks are skipped, which also keeps nPasses from being
				// zero in the division below.
				if (ticks[k] <= 0)
					continue;

				int nPasses = passCount[k];
				long regionTicks = ticks[k];
				double total_ms = StopWatchHelper.ms (regionTicks);
				// E.g. 250 ms total over 5 passes gives 50 ms.
				double avg_ms = total_ms / nPasses;
				double min_ms = StopWatchHelper.ms (minTicks[k]);
				double max_ms = StopWatchHelper.ms (maxTicks[k]);

				// The "s" format (yyyy-MM-ddTHH:mm:ss) contains no spaces, so the space separator
				// still splits fields.
				line.Append (DateTime.Now.ToString ("s")).Append (separator)
					.Append (regionNames[k]).Append (separator)
					.Append (avg_ms).Append (separator)
					.Append (min_ms).Append (separator)
					.Append (max_ms).Append (separator)
					.Append (nPasses)
					.Append (separator)
					.Append (total_ms)
					.Append (auxData.Length == 0 ? "" : separator);

				for (int j = 0; j < auxData.Length; j++) {
					line.Append (auxData[j].Value);
					if (j != auxData.Length - 1)
						line.Append (separator);
				}

				// Strict > keeps the earlier region when totals tie.
				if (regionTicks > dominantTicks) {
					dominantTicks = regionTicks;
					dominant = k;
				}

				processLine (line.ToString ());
				// Clearing the builder lets one instance serve every row.
				line.Length = 0;
			}

			// The dominant region's name goes on a final line of its own.
			if (dominant >= 0 && ticks.Length > 0)
				processLine (separator + regionNames[dominant]);
		}

		public void writeWithTitle (ProcessLine processLine, params AuxData[] auxData)
		{
			writeTitle (processLine, auxData);
			write (processLine, auxData);
		}

		public void writeWithTitle (LineProcessor.Processor processor, params AuxData[] auxData)
		{
			// begin and end bracket the whole report, so a File processor opens its writer once
			// and closes it after the last line.
			processor.begin ();
			writeWithTitle (new ProcessLine (processor.dump), auxData);
			processor.end ();
		}

		/// <summary>
		/// Writes the individual passes of each recording region to its own file,
		/// named after the base file name with the region name appended.
		/// </summary>
		/// <param name="baseFileName_fullPath">base file name</param>
		public void writePassInfos (string baseFileName_fullPath)
		{
			string dir = Path.GetDirectoryName (baseFileName_fullPath);
			string baseName = Path.GetFileNameWithoutExtension (baseFileName_fullPath);
			string ext = Path.GetExtension (baseFileName_fullPath);

			for (int k = 0; k < individualPassInfo.Length; k++) {
				if (individualPassInfo[k] == null)
					continue;

				// The region name is appended without a separator: "run.txt" with region "Load"
				// writes "runLoad.txt".
				string fileName = Path.Combine (dir, baseName + regionNames[k] + ext);
				// This StreamWriter constructor overwrites an existing file.
				using (StreamWriter wr = new StreamWriter (fileName))
					individualPassInfo[k].write (wr);
			}
		}
		#endregion Display methods

		#region Line processors
		public static class LineProcessor
		{
			public static void Dump (string line)
			{
			}

			public static Processor FileDump (string fileName)
			{
				return new File (fileName);
			}

			public abstract class Processor
			{
				public abstract void dump (string line);
				public abstract void begin ();
				public abstract void end ();
			}

			/// <summary>
			/// Collects the lines in memory.
			/// </summary>
			public class StringDumper : Processor
			{
				private StringBuilder sb = new StringBuilder ();

				public override void begin () { }
				public override void end () { }

				public override void dump (string line)
				{
					sb.AppendLine (line);
				}

				public override string ToString ()
				{
					return sb.ToString ();
				}
			}

			/// <summary>
			/// Appends the lines to a file.
			/// </summary>
			public class File : Processor, IDisposable
			{
				private readonly string m_fName;
				private StreamWriter wr;
				private bool disposed;

				public File (string fileName)
				{
					m_fName = fileName;
				}

				public override void dump (string line)
				{
					wr.WriteLine (line);
				}

				public override void begin ()
				{
					// Opens in append mode, so repeated reports accumulate in the same file; dump
					// is valid only between begin and end.
					wr = new StreamWriter (m_fName, true);
				}

				public override void end ()
				{
					wr.Close ();
				}

				protected virtual void Dispose (bool disposing)
				{
					if (disposed)
						return;
					// The writer is touched only when disposing; from the finalizer it may already
					// have been finalized.
					if (disposing && wr != null)
						wr.Close ();
					disposed = true;
				}

				public void Dispose ()
				{
					Dispose (true);
					GC.SuppressFinalize (this);
				}

				~File ()
				{
					Dispose (false);
				}
			}
		}
		#endregion Line processors

		#region Nested types
		/// <summary>
		/// Ticks of each individual pass through a region.
		/// </summary>
		public class PassInfo
		{
			public long[] _Ticks;
			public int _PassCtr;

			public PassInfo (int maxPasses)
			{
				_Ticks = new long[maxPasses];
				_PassCtr = 0;
			}

			public void setNextTicks (long ticks)
			{
				// Passes beyond the capacity passed to the constructor are not recorded.
				if (_PassCtr < _Ticks.Length)
					_Ticks[_PassCtr++] = ticks;
			}

			public void reset ()
			{
				// Only slots already written need zeroing.
				for (int k = 0; k < _PassCtr; k++)
					_Ticks[k] = 0;
				_PassCtr = 0;
			}

			public void write (TextWriter wr)
			{
				for (int k = 0; k < _PassCtr; k++)
					wr.WriteLine ("{0:#000} {1:#00.000#} ms", k, StopWatchHelper.ms (_Ticks[k]));
			}
		}

		/// <summary>
		/// Extra titled column written along with each region.
		/// </summary>
		public struct AuxData
		{
			private readonly string title;
			private object val;

			public string Title {
				get { return title; }
			}

			public object Value {
				get { return val; }
				set { val = value; }
			}

			public AuxData (string title, object value)
			{
				this.title = title;
				val = value;
			}

			public static AuxData Mk (string title, object value)
			{
				return new AuxData (title, value);
			}
		}

		public delegate void ProcessLine (string line);
		#endregion Nested types
	}
}
