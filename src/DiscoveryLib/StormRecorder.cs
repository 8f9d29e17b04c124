/*
 * Records a timestamped binary sequence of discovery callback payloads and device descriptions,
 * and writes it to a numbered log file when the diagnostics setting calls for it. One shared
 * instance is created and started on first access. Start clears the sequence and pairs the wall
 * clock with the stopwatch, so each item's elapsed ticks can be placed in time. The two Record
 * overloads append items tagged with an ItemType, a running index and the elapsed ticks.
 * DumpToFile writes the sequence with a one-byte problem flag, and ReadAndDumpTrace reads such a
 * file back into text, decoding device items itself.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Text;
using System.IO;
using Misc.Diagnostics;
using BinarySequenceRecorder = Misc.Diagnostics.BinarySequenceRecorder;
using Misc;
using GUIElementsLib;
using Environment;
using System.Net;
using System.Diagnostics.CodeAnalysis;
using Misc.Exceptions;
using Misc.File;

namespace DiscoveryLib
	{
	public class StormRecorder
		{
		private  enum DumpMode {DumpOnProblem, DumpAlways, RecordingDisabled };
		private  enum ItemType {Start=0, Callback=1, RecordDevice=2};
		private  enum ItemError {None = 0, CantReadItem};

		private static StormRecorder	s_instance;
		/// <summary>
		/// The first call builds and starts the instance. After RemoveInstance, the next call
		/// builds a fresh one with an empty sequence.
		/// </summary>
		public static StormRecorder Instance()
			{
			if (s_instance == null)
				{
				s_instance = new StormRecorder();
				s_instance.Start();
				}

			return s_instance;
			}
		public static void RemoveInstance()
			{
			s_instance = null;
			}

		public static bool IsRecording
			{
			get
				{
				// The setting value is cast straight to DumpMode, whose members are implicitly
				// numbered 0, 1 and 2 in declaration order.
				var dumpMode = (DumpMode)SeriesV.Diagnostics.PDNStormRecording.Value;
				return dumpMode != DumpMode.RecordingDisabled;
				}
			}

		public bool DumpRequired
			{
			get
				{
				var dumpMode = (DumpMode)SeriesV.Diagnostics.PDNStormRecording.Value;
				// With DumpOnProblem and ProblemFound false this gives false. With DumpAlways it
				// gives true whatever ProblemFound holds.
				var dumpRequired = (dumpMode != DumpMode.RecordingDisabled && ((dumpMode == DumpMode.DumpOnProblem && ProblemFound) || dumpMode == DumpMode.DumpAlways));
				return dumpRequired;
				}
			}

		/// <summary>
		/// Start resets this flag, and DumpToFile stores it as the file's parameter byte.
		/// </summary>
		public bool ProblemFound { get; set; }

		private readonly BinarySequenceRecorder.Sequence m_sequence = new BinarySequenceRecorder.Sequence();
		private readonly Stopwatch m_stopwatch = new Stopwatch();
		private readonly byte[] m_buffer = new byte[1024];

		public void Start()
			{
			try
				{
				ProblemFound = false;
				 m_sequence.Clear();

				var dtNow = DateTime.Now;
				m_stopwatch.Reset();
				m_stopwatch.Start();
				// The reference is taken right after the stopwatch restarts, so it ties tick zero
				// of this sequence to the current wall-clock time.
				var refTime = new Misc.Timing.HighResTimeRef() {RefTime=dtNow, RefHighResTicks=m_stopwatch.ElapsedTicks};
				m_sequence.Start(0, refTime);
				}
			catch (Exception x)
				{
				// The handler decides whether to rethrow; if it does not, the exception is dropped
				// and the recorder carries on.
				if (DefaultExceptionHandler.Handle(x))
					throw;
				}
			}

		public void Record(byte[] callbackContents)
			{
			try
				{
				// The payload is copied, so if the caller later reuses its buffer the recorded
				// item is not altered.
				var contents = new byte[callbackContents.Length];
				System.Array.Copy(callbackContents, contents, contents.Length);
				// The index is the count before adding, so items are numbered 0, 1, 2 and so on in
				// arrival order.
				var item = new BinarySequenceRecorder.SequenceItem((int)ItemType.Callback, m_sequence.Count, m_stopwatch.ElapsedTicks, contents);
				m_sequence.Add(item);
				}
			catch (Exception x)
				{
				if (DefaultExceptionHandler.Handle(x))
					throw;
				}
			}

		public void DumpToFile()
			{
			try
				{
				if (!Directory.Exists(ProjectFileLocations.DiscoveryLogDirectory))
					Directory.CreateDirectory(ProjectFileLocations.DiscoveryLogDirectory);

				var fileName = NumberedFileName.FindNextInCycle(ProjectFileLocations.DiscoveryLogDirectory, "DiscoveryStormLog##.dat", 0, 0, 19);
				// The name chosen from the ## pattern is joined to the log directory to give the
				// full path.
				fileName = System.IO.Path.Combine(ProjectFileLocations.DiscoveryLogDirectory, fileName);
				
				// FileMode.Create overwrites an existing file of the same name, and FileShare.Read
				// lets readers open it while it is written.
				using (var fs = new System.IO.FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read, 128))
					{
					using (var binaryWriter = new BinaryWriter(fs))
						{
						var parameters = new byte[] { (byte)((ProblemFound) ? 1 : 0)};
						m_sequence.Write(binaryWriter, parameters);
						}
					}
				}
			catch (Exception x)
				{
				if (DefaultExceptionHandler.Handle(x))
					throw;
				}
			}

		private class SerializedDeviceDescription
			{
			public readonly DeviceTypes DeviceType;
			public readonly MACAddress MACAddress;
			public readonly UInt32 IPAddress;
			public readonly Int32 nNameBytes;
			public readonly char[] Name;

			public byte[] Serialize()
				{
				// Sized at two bytes per name character. For a 6-byte MAC and the name "AB" this
				// gives 4+6+4+4+4 = 22. The whole array is returned, so any tail the writer does
				// not fill stays zero.
				var nBytes = sizeof(Int32) + MACAddress.Address.Length + sizeof(UInt32) + sizeof(Int32) + (2*Name.Length);
				var bytes = new byte[nBytes];
				using (var ms = new MemoryStream(bytes))
					{
					using (var bw = new BinaryWriter(ms))
						{
						bw.Write((Int32)DeviceType);
						bw.Write(MACAddress.Address);
						bw.Write(IPAddress);
						bw.Write(nNameBytes);
						bw.Write(Name);
						}
					}
				return bytes;
				}

			public static SerializedDeviceDescription DeSerialize(byte[] bytes)
				{
				DeviceTypes deviceType;
				MACAddress macAddress;
				UInt32 ipAddress;
				char[] name;

				using (var ms = new MemoryStream(bytes))
					{
					using (var br = new BinaryReader(ms))
						{
						deviceType = (DeviceTypes)br.ReadInt32();
						macAddress = new MACAddress(br.ReadBytes(6));
						ipAddress = br.ReadUInt32();
						var nameLength = br.ReadInt32();
						// The stored count is in characters, so ReadChars reads that many
						// characters regardless of how many bytes each one takes.
						name = br.ReadChars(nameLength);
						}
					}

				return new SerializedDeviceDescription(deviceType, macAddress, ipAddress, name);
				}

			private SerializedDeviceDescription(DeviceTypes deviceType, MACAddress macAddress, UInt32 IPAddress, char[] name)
				{
				DeviceType = deviceType;
				MACAddress = macAddress;
				this.IPAddress = IPAddress;
				nNameBytes = name.Length;
				Name = name;
				}


			public SerializedDeviceDescription(DeviceDescription dd)
				{
				DeviceType = dd.DeviceType;
				MACAddress = new MACAddress(dd.MACAddress);
				IPAddress = dd.IPAddress;
				// The name is turned into a plain char array through ToEnglishString, and its
				// length becomes the stored count.
				Name = dd.Name.ToEnglishString().ToCharArray();
				nNameBytes = Name.Length;
				}
			}

		private static void DumpSerializedDevice(BinarySequenceRecorder.SequenceItem item, StringBuilder sb)
			{
			var dd = SerializedDeviceDescription.DeSerialize(item.Contents);
			sb.AppendLine("DeviceType = " + dd.DeviceType);
			// The raw number is shown next to the IPAddress form built from the same value.
			sb.AppendLine("IPAddress  = " + dd.IPAddress + " (" + new IPAddress(dd.IPAddress) + ")");
			sb.AppendLine("MACAddress = " + dd.MACAddress);
			sb.AppendLine("Name       = " + new string(dd.Name));
			}

		public static void ReadAndDumpTrace(string sFullPath, StringBuilder sb)
			{
			using (var fs = new System.IO.FileStream(sFullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 128))
				{
				using (var br = new BinaryReader(fs))
					{
					byte[] parameterBytes;
					var sequence = BinarySequenceRecorder.Sequence.Read(br, out parameterBytes);
					if (sequence != null)
						{
						// RecordDevice items get their header and decoded fields written here and
						// return false. Every other item type returns true, leaving that item to
						// DumpTrace.
						sequence.DumpTrace(sb, item_ =>
							{
							var keepGoing = true;
							if (item_.Type == (int)ItemType.RecordDevice)
								{
								item_.DumpTrace_Header(sequence.StartTimeRef, sb);
								DumpSerializedDevice(item_, sb);
								keepGoing = false;
								}
							return keepGoing;
							});
						}
					else
						sb.Append("Unable to read storm dump");
					}
				}
			}

		/// <summary>
		/// The device description is serialized and appended with the same index and tick scheme as
		/// callback payloads.
		/// </summary>
		public void Record(DeviceDescription dd)
			{
			try
				{
				var sdd = new SerializedDeviceDescription(dd);
				var bytes = sdd.Serialize();
				var item = new BinarySequenceRecorder.SequenceItem((int)ItemType.RecordDevice, m_sequence.Count, m_stopwatch.ElapsedTicks, bytes);
				m_sequence.Add(item);
				}
			catch (Exception x)
				{
				if (DefaultExceptionHandler.Handle(x))
					throw;
				}
			}
		}
	}
