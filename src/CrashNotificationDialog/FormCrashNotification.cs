/*
 * Shows a topmost dialog that tracks up to eight lane processes and whether each has signalled a
 * crash dump. The constructor builds one row of lane, status and time labels per lane, then opens
 * one named event per lane. PollOnce runs once at construction and then on every tick of the
 * designer's one-second timer. Each poll scans running processes for lane numbers, reads each
 * lane's event without waiting, updates the per-lane status and crash-time arrays, and redraws the
 * labels from them. OK and Cancel close the dialog, and print-screen requests capture it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using Selmerix.Localization;
using Misc.GUI;
using Misc.Exceptions;
using Misc.Text;

namespace CrashNotificationDialog
{
	public partial class FormCrashNotification : PopupDialogLib.PShadowForm
	{
		/// <summary>
		/// Running is 0, so freshly allocated status arrays start every lane as Running.
		/// </summary>
		private enum ProcessStatus
		{
			Running = 0,
			Dumping = 1,
			Exited = 2,
			NotAliveNoDump = 3
		}

		private readonly int m_laneCount;
		private readonly PopupDialogLib.PTransLabelV2[] m_laneIndexLabels;
		private readonly PopupDialogLib.PTransLabelV2[] m_statusLabels;
		private readonly PopupDialogLib.PTransLabelV2[] m_timeLabels;

		private readonly ProcessStatus[] m_laneProcessStatuses;
		private readonly DateTime[] m_crashTimes;
		/// <summary>
		/// The default DateTime acts as the "no crash yet" marker that UpdateUIFromStatuses
		/// compares against.
		/// </summary>
		private readonly DateTime m_never = new DateTime();

		private readonly StrDict m_text = new StrDict();
        private readonly Misc.Computer.Computer.PrintScreenRequestListener m_printScreenRequestListener = new Misc.Computer.Computer.PrintScreenRequestListener();

		private readonly EventWaitHandle[] m_whsCrashDump;

		public
		FormCrashNotification(
			int laneCount,
			EventWaitHandle[] whsCrashDump)
		{
			try
			{
				Program.TraceLine("CREATING FORM");
				
				// Lane count is clamped to 1..8, so 0 or -3 gives one lane and 12 gives eight.
				if( laneCount <= 0 )
				{
					laneCount = 1;
				}
				if( laneCount > 8 )
				{
					laneCount = 8;
				}
				m_laneCount = laneCount;
				m_whsCrashDump = whsCrashDump;

				// These arrays must exist before CreateControlTable fills the label arrays and
				// before PollOnce indexes all of them by lane.
				m_laneIndexLabels = new PopupDialogLib.PTransLabelV2[ m_laneCount];
				m_statusLabels = new PopupDialogLib.PTransLabelV2[ m_laneCount];
				m_timeLabels = new PopupDialogLib.PTransLabelV2[ m_laneCount];
				m_whsCrashDump = new EventWaitHandle[ m_laneCount];
				m_laneProcessStatuses = new ProcessStatus[ m_laneCount];
				m_crashTimes = new DateTime[ m_laneCount];
				for( int i=0; i<m_crashTimes.Length; ++i )
				{
					m_crashTimes[i] = m_never;
				}

				InitializeComponent();
				SetText();
				CreateControlTable();
				new MoveHandle( lblTitle, Color.Red);

				TopMost = true;
				KeyPreview = true;

				for( int i=0; i<m_whsCrashDump.Length; ++i )
				{
					// Each lane i gets a manual-reset event named with its 1-based number, so lane
					// index 0 opens the event ending in 1. A set event stays set until reset, and
					// each poll sees it again.
					m_whsCrashDump[i] = new EventWaitHandle( false, EventResetMode.ManualReset, "RTCrashDumpInProgressEvent" +( i +1));
				}
                m_printScreenRequestListener.PrintScreenRequest += Event_PrintScreenRequest;
				// Fills the table once before the form is shown, since the timer's first tick
				// comes one interval later.
				PollOnce();
                Program.TraceLine("DONE CREATING FORM");

            }
            catch (Exception x)
			{
				Program.DumpException( x);
			}
		}

		private void
		CreateControlTable()
		{
			TableLayoutTemplate template = new TableLayoutTemplate();
			// The designer puts lane 1's labels in row 2 of tlMain, and m_laneCount - 1 more lane
			// rows are added with the Factory below. The returned grid is read as [lane, column],
			// and columns 0, 2 and 4 hold the labels because columns 1 and 3 are 50-pixel spacers.
			Control[,] aSpaceSetup = template.ExtendTableRows(
				tlMain,
				m_laneCount - 1,
				2,
				new Factory(),
				new RowStyle( SizeType.Absolute, /*height*/10));
			for( int i=0; i<m_laneCount; ++i )
			{
				m_laneIndexLabels[i] = (PopupDialogLib.PTransLabelV2) aSpaceSetup[i, 0];
				m_statusLabels[i] = (PopupDialogLib.PTransLabelV2) aSpaceSetup[i, 2];
				m_timeLabels[i] = (PopupDialogLib.PTransLabelV2) aSpaceSetup[i, 4];

				m_laneIndexLabels[i].Text = Number.Format( i + 1);
				m_statusLabels[i].Text = GetText( "@Running");
				m_timeLabels[i].Text = GetText( "@Never");
			}
		}

		private void
		PollOnce()
		{
			// Statuses start as a copy of the last poll, so a lane that no branch below reassigns
			// keeps its previous status.
			ProcessStatus[] newStatuses = new ProcessStatus[ m_laneCount];
			for( int i=0; i<newStatuses.Length; ++i )
			{
				newStatuses[i] = m_laneProcessStatuses[i];
			}

			bool[] laneAlive = new bool[ m_laneCount];
			Process[] processes = Process.GetProcesses();
			foreach( Process proc in processes )
			{
				try
				{
					// If reading the name throws, the process is not skipped and its window title
					// is still checked.
					string sProcessName = Misc.UtilityClasses.ProcessUtility.GetProcessName(proc);
					if( !sProcessName.StartsWith("Lane") || !sProcessName.EndsWith("RT") )
					{
						continue;
					}
				}
				catch( Exception)
				{
					//
					// Ignore ... probably security issues with accessing this process' name
					//
				}

				string sMainWindowTitle = "";
				try
				{
					sMainWindowTitle = proc.MainWindowTitle ?? "";
					// Mono gives no window titles: the lane then comes from the RT process's
					// command line (Lane_RT.exe 2/3 … reads as "Lane 2/3").
					string[] commandLine = Misc.UtilityClasses.ProcessUtility.GetProgramCommandLine(proc);
					// A title without "Lane " is replaced from the first command-line argument
					// when one exists.
					if( sMainWindowTitle.IndexOf("Lane ") < 0 && commandLine != null && commandLine.Length > 1 ) sMainWindowTitle = "Lane " + commandLine[1];
				}
				catch( Exception)
				{
				}

				int iLaneInWindowTitle = sMainWindowTitle.IndexOf("Lane ");
				if( iLaneInWindowTitle >= 0 )
				{
					int iLaneNumberBegin = iLaneInWindowTitle + "Lane ".Length;
					int iLaneNumberEnd = sMainWindowTitle.Length;
					// The scan starts one past the first character after "Lane ", so that
					// character is taken without a digit check and TryParse later rejects a
					// non-number. For "Lane 12 - RT" the scan stops at the space, giving "12".
					// Lane 12 is then ignored when m_laneCount is below 12.
					for( int i=iLaneNumberBegin + 1; i<sMainWindowTitle.Length; ++i )
					{
						char c = sMainWindowTitle[i];
						if( (c >= '0') && (c <= '9') )
						{
							//
							// Still in lane index.
							//
						}
						else
						{
							iLaneNumberEnd = i;
							break;
						}
					}
					int iLaneNumberLength = iLaneNumberEnd - iLaneNumberBegin;

					string sLaneNumber = sMainWindowTitle.Substring(iLaneNumberBegin, iLaneNumberLength);
					int iLane;
					if( Int32.TryParse( sLaneNumber, out iLane) )
					{
						if( iLane > 0 && iLane <= m_laneCount )
						{
							laneAlive[iLane -1] = true;
						}
					}
				}
			}

			for( int iLane=0; iLane<m_whsCrashDump.Length; ++iLane )
			{
				// WaitOne(0) only tests the event and never blocks the UI thread.
				bool bCrash = m_whsCrashDump[iLane].WaitOne(0);
				if( bCrash )
				{
					ProcessStatus oldStatus = newStatuses[iLane];
					// A signalled lane that still has a matching process is Dumping, and one with
					// no matching process is Exited.
					newStatuses[iLane] = laneAlive[iLane] ? ProcessStatus.Dumping : ProcessStatus.Exited;
					if( oldStatus == ProcessStatus.Running || oldStatus == ProcessStatus.NotAliveNoDump)
					{
						// The crash time is stamped only on the change away from Running or
						// NotAliveNoDump, so later polls keep the first time.
						m_crashTimes[iLane] = DateTime.Now;
					}
					m_statusLabels[iLane].ForeColor = Color.DarkRed;
				}
				else if( !laneAlive[iLane] )
				{
					newStatuses[iLane] = ProcessStatus.NotAliveNoDump;
					m_statusLabels[iLane].ForeColor = Color.DarkGoldenrod;
				}
				else
				{
					// An alive lane whose event is not set keeps its copied status.
					m_statusLabels[iLane].ForeColor = Color.Blue;
				}
			}

			for( int i=0; i<newStatuses.Length; ++i )
			{
				m_laneProcessStatuses[i] = newStatuses[i];
			}
			UpdateUIFromStatuses();
			return;
		}
		
		private void
		UpdateUIFromStatuses()
		{
			// Set when any lane is Dumping, which decides whether the wait message is shown.
			bool bDumping = false;
			for( int i=0; i<m_laneProcessStatuses.Length; ++i )
			{
				switch( m_laneProcessStatuses[i])
				{
				case ProcessStatus.Running:
					m_statusLabels[i].Text = GetText( "@Running");
					break;
				case ProcessStatus.Dumping:
					m_statusLabels[i].Text = GetText( "@Recording Crash Info");
					bDumping = true;
					break;
				case ProcessStatus.Exited:
					m_statusLabels[i].Text = GetText( "@Exited");
					break;
				case ProcessStatus.NotAliveNoDump:
					m_statusLabels[i].Text = GetText( "@Not Alive - No Crash Dump");
					break;
				default:
					m_statusLabels[i].Text = GetText( "@Error");
					break;
					
				}
			}
			for( int i=0; i<m_crashTimes.Length; ++i )
			{
				m_timeLabels[i].Text = (m_crashTimes[i] == m_never) ? GetText( "@Never") : TimeAndDate.Format( m_crashTimes[i]);
			}
			if( bDumping )
			{
				lblInstructions.Text = GetText( "@Intellispec is collecting crash data. Please wait...");
			}
			else
			{
				lblInstructions.Text = "";
			}
			return;
		}

		protected override void
		OnLoad( EventArgs e)
		{
			try
			{
				base.OnLoad(e);
				DoLayout();
				Program.TraceLine("FORM LOADED");
			}
			catch( Exception x)
			{
				Program.DumpException( x);
			}
		}

		private void
		DoLayout()
		{
			// The form's current size is a floor: each axis only grows when its computed minimum
			// is larger.
			int iWidth = Width;
			int iHeight = Height;

			// Laying out the table first makes tlMain.Width and Height reflect the added lane rows
			// before they are summed.
			tlMain.PerformLayout();

			//
			// X
			//
			int iMaxWidth;
			{
				Padding margin = this.Padding;
				// The minimum width is the form padding plus the table and its side margins.
				iMaxWidth = margin.Left + tlMain.Margin.Left + tlMain.Width
					+ tlMain.Margin.Right + Padding.Right;
				if( iMaxWidth > iWidth )
				{
					iWidth = iMaxWidth;
				}
			}

			//
			// Y
			//
			{
				int iMaxHeight;
				{
					Padding margin = lblTitle.Margin;
					// The minimum height stacks the title's bottom margin, the table with its
					// margins, the instructions label with its margins, and the bottom padding.
					iMaxHeight = margin.Bottom + tlMain.Margin.Top + tlMain.Height 
						+ tlMain.Margin.Bottom   
						+ lblInstructions.Margin.Top + lblInstructions.Height + lblInstructions.Margin.Bottom
						+ Padding.Bottom;

				}

				if( iMaxHeight > iHeight)
				{
					iHeight = iMaxHeight;
				}
			}

			LayoutHelper.PlaceOnScreen( this, iWidth, iHeight);
			lblTitle.PerformLayoutAsTitleLabel();
		}

		private void SetText()
		{
			// Clearing first makes repeated calls rebuild the table instead of adding keys twice.
			m_text.Clear();
			m_text.Add( "@Crash Notification",
				"`Crash Notification");
			m_text.Add( "@Running **NewContext**",
				"`Running");
			m_text.Add( "@Running",
				Str.Running.DefectDB);
			m_text.Add( "@Recording Crash Info", "`Recording Crash Info");
			m_text.Add( "@Exited",
				"`Exited");
			m_text.Add( "@Never", Str.Never.Dflt);
			m_text.Add( "@Error", Str.Error.Dflt);
			m_text.Add( "@Intellispec is collecting crash data. Please wait...",
				"`Intellispec is collecting crash data. Please wait...");
			m_text.Add( "@Not Alive - No Crash Dump",
				"`Not Alive - No Crash Dump");
			m_text.Add( "@Lane",
				Term.Lane.Dflt);
			m_text.Add( "@Process Status",
				"`Process Status");
			m_text.Add( "@Crash Recorded",
				"`Crash Recorded");

			ReSetText();
		}

		private void ReSetText()
		{
			lblTitle.Text = GetText( "@Crash Notification");
			lblCaptLane.Text = GetText( "@Lane");
			lblCaptStatus.Text = GetText( "@Process Status");
			lblCaptTime.Text = GetText( "@Crash Recorded");

			// The info line joins machine name, program version and start time, each pair
			// separated by four spaces.
			lblInfo.Text = System.Environment.MachineName + "    "
				+Program._Version + "    "
				+TimeAndDate.writeNormal( Program._DtStarted);
		}

		private string
		GetText(
			string sKeyFormat,
			params ArgBase[] args)
		{
			// Keys are the "@" strings registered in SetText; args fill any placeholders in the
			// format.
			return m_text.GetText( sKeyFormat, args);
		}
		
		private void Event_PrintScreenRequest( Object sender, EventArgs e)
		{
			try
			{
				PopupDialogLib.ScreenCapture.CaptureScreen( this);
			}
			catch( Exception x)
			{
				// Exceptions are rethrown only when the shared handler returns true; otherwise
				// they are swallowed here.
				if( DefaultExceptionHandler.Handle( x))
				{
					throw;
				}
			}
		}

		protected virtual void
		OnCancel()
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		protected virtual void
		OnOK()
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void Event_ucControlButtons_ButtonClicked(
			object sender,
			PopupDialogLib.ControlButtonClickedEventArgs e)
		{
			try
			{
				switch( e.ButtonClicked)
				{
				case PopupDialogLib.ControlButton.Cancel:
					OnCancel();
					break;
				case PopupDialogLib.ControlButton.OK:
					OnOK();
					break;
				default:
					// Only OK and Cancel are handled; any other button throws, and that exception
					// goes to the catch below.
					throw new IllegalDefaultCase( e.ButtonClicked);
				}
			}
			catch( Exception x)
			{
				if( DefaultExceptionHandler.Handle( x))
				{
					throw;
				}
			}
		}

		private void Event_tmrPoll_Tick( object sender, EventArgs e)
		{
			try
			{
				PollOnce();
			}
			catch( Exception x)
			{
				// A failed poll is dumped and the timer keeps running, so the next tick tries
				// again.
				Program.DumpException( x);
			}
		}

		//
		// ITemplateControlFactory
		//
		private class Factory : ITemplateControlFactory
		{
			public Control
			NewControl(
				int row,
				int column,
				Control ctrlTemplate)
			{
				// Only label templates can be copied, and each copy is a new label with default
				// settings, not a clone of the template's properties. Any other template type
				// throws.
				if( ctrlTemplate is PopupDialogLib.PTransLabelV2 )
				{
					return new PopupDialogLib.PTransLabelV2();
				}
				throw new IllegalDefaultCase( "Unhandled type: " +ctrlTemplate.GetType().Name);
			}
		}

	}

}
