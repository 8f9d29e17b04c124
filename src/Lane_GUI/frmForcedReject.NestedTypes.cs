using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using InspectionManagerLib;
using System.Windows.Forms.DataVisualization.Charting;
using System.ComponentModel;


using LaneConfigurationLib;

using ModelViewLib;
using PopupDialogLib;
using Misc;
using Misc.Text;
using Misc.GUI;
using Misc.Intellispec;
using Selmerix;
using Selmerix.Localization;

namespace Lane_GUI
{
	public partial class frmForcedReject : PShadowForm, IView
	{
		// this represents a row in the MachinePartInfo grid
		private partial class SamplingInspectionInfo : CheckedRow
		{
			#region Properties

			[Browsable(false)]
			public int SensorDelay
			{
				// this is copied from InspectionManager, do not use that value as it is adjustment based and gets altered
				get
				{
					// This is read from the lane configuration on every access, so it follows
					// configuration changes rather than the adjusted value.
					return LaneConfiguration.Instance().SensorConfiguration[_SensorID.ToIndex()].PartPresentDelay;
				}
			}

			// this is a function of selected rejector and sensor location
			[Browsable(false)]
			public bool AtRejectorBeforeInspected
			{
				get
				{
					// Equality counts as reaching the rejector before inspection, so a part whose
					// reject delay equals the sensor's part-present delay is flagged.
					return RejectDelay <= SensorDelay;
				}
			}

			// But do not let user see properties that are passive (i.e. can't be changed)
			#region TAG place holder properties
			[Browsable(false)]
			public Name _Name
			{
				get;
				set;
			}
			[Browsable(false)]
			public InspectionID _UniqueID
			{
				get;
				set;
			}
			[Browsable(false)]
			public bool _Selected
			{
				get;
				set;
			}
			[Browsable(false)]
			public SensorID _SensorID
			{
				get;
				set;
			}
			#endregion
			#endregion

			/// <summary>
			/// The Checked state and _Selected both start from the same value.
			/// </summary>
			public SamplingInspectionInfo(frmForcedReject outer, SensorID sensorID, InspectionBase inspection, bool selected)
			{
				m_outer = outer;
				Checked = selected;
				_Name = (Name)inspection._FullInspectionNameDisplay;
				ItemA = _Name;
				_UniqueID = inspection._UniqueID;
				_SensorID = sensorID;
				_Selected = selected;
			}

			#region Overrides
			public override Color? ForeColorNeeded_(TextAppearanceState state, string propertyName)
			{
				// Only the Special column of a checked, enabled row is recoloured. It shows a
				// warning when forced reject on part complete is checked, and an error otherwise.
				if ((propertyName == nameof(Special)) && (state != TextAppearanceState.Disabled)
					 && Checked && AtRejectorBeforeInspected)
				{
					if (m_outer.chkForcedRejectPartComplete.Checked)
						return m_outer.WarningForeColor;
					else
						// this is an impossible combination and will not be allowed to occur
						return m_outer.ErrorForeColor;
				}

				return base.ForeColorNeeded_(state, propertyName);
			}

			public override string ToString()
			{
				return _Name;
			}
			#endregion
		}

		// this maps sensor to symbol "@A<B", shown on top of the grid
		// letter (@A) is the rejector name, less (<) accounts for rejector ahead of sensor, B is the sensor
		private class RejectorBeforeSensor
		{
			private readonly frmForcedReject m_outer;

			#region Fields
			public readonly string[] m_sRejectorBeforeSensorSymbol;
			#endregion

			public RejectorBeforeSensor(frmForcedReject outer)
			{
				m_outer = outer;
				m_sRejectorBeforeSensorSymbol = new string[LaneConfiguration.Instance().NumberOfSensors];
			}

			// only called once a new rejector is picked
			public void UpdateSymbolTexts()
			{
				int curRejectorIndex = m_outer.GetCheckedRejector();

				// loop over each sensor
				for (int jSensor = 0; jSensor < m_sRejectorBeforeSensorSymbol.Length; ++jSensor)
				{
					string symRejector, symLess, symSensor;
					// Both indices are zero-based here and are passed one-based; for example,
					// rejector 0 and sensor 2 become 1 and 3.
					frmForcedReject.GetRejectorSensorToken(curRejectorIndex + 1, out symRejector,
						jSensor + 1, out symLess, out symSensor);
					m_sRejectorBeforeSensorSymbol[jSensor] = symRejector + symSensor + symLess;
				}
			}

			/// <summary>
			/// The symbol array is sized from the number of sensors, so the sensor index must lie
			/// within that count.
			/// </summary>
			public string GetSymbolText(SensorID sensor)
			{
				return m_sRejectorBeforeSensorSymbol[sensor.ToIndex()];
			}
		}

		// this represents a row up in sampling section, just below table having "selected base sample rate", etc.)
		private class MachinePartInfoTag
		{
			private readonly frmForcedReject m_outer;
			public readonly MPJoseIndex _JoseIndex;
			public readonly MPNormalIndex _Index;
			/// <summary>
			/// Pareto Selected correlation values last time we switched to this machine part
			/// </summary>
			public readonly List<int> _CorrelationIndicesLastSelected = new List<int>();

			public MachinePartInfoTag(frmForcedReject outer, MPJoseIndex ndxMP)
				: this(outer, ndxMP, null)
			{
			}
			public MachinePartInfoTag(frmForcedReject outer, MPJoseIndex ndxMP, List<int> corrValuesInitiallySelected)
			{
				m_outer = outer;
				// Both indices come from the same machine part index passed in.
				_Index = ((MPIndex)ndxMP).NormalIndex;
				_JoseIndex = ((MPIndex)ndxMP).JoseIndex;
				if (corrValuesInitiallySelected != null)
				{
					// The list is copied, so later changes to the caller's list do not reach this
					// tag.
					_CorrelationIndicesLastSelected = new List<int>(corrValuesInitiallySelected);
				}
			}

			#region Overrides

			public override string ToString()
			{
				var machinePartName = LaneConfiguration.Instance().MachinePartName;
				MPJoseIndex curStationPK = LaneConfiguration.Instance().MPJoseIndex(_Index);
				// When no valid station index maps from this part, the name falls back to a
				// one-based number; index 0 shows as "Machine Part 1".
				if (curStationPK.IsValid)
				{
					return LaneConfiguration.Instance().GetMachinePartName(curStationPK);
				}
				else
					return m_outer.GetText("@Machine Part {0}", 1 + _Index.Index);
			}
			#endregion
		}

		// for the purposes of this control template, TransLabels in args need to be cloned not reused
		private class MachinePartControlFactory : ITemplateControlFactory
		{
			private readonly frmForcedReject m_outer;

			Control ITemplateControlFactory.NewControl(int row, int column, Control ctrlTemplate)
			{
				Control retValue;
				if (ctrlTemplate is PTransCheckBoxV2)
				{
					retValue = new PTransCheckBoxV2();
				}
				else if (ctrlTemplate is ucValidatedNumberEntry)
				{
					retValue = new ucValidatedNumberEntry()
					{
						_InputText = Number.Format(1),
					};
				}
				else if (ctrlTemplate is PTransTextButtonV2)  // before PTransLabelV2, whose kind it is in this tree
				{
					retValue = new PTransTextButtonV2();
				}
				else if (ctrlTemplate is PTransLabelV2)
				{
					retValue = new PTransLabelV2();
				}
				else if (ctrlTemplate is PTransTableLayoutPanel)
				{
					// this is a control with a number of small, simple controls
					PTransTableLayoutPanel templatePanel = (PTransTableLayoutPanel)ctrlTemplate;
					PTransTableLayoutPanel controlPanel = new PTransTableLayoutPanel();
					controlPanel.RowCount = templatePanel.RowCount;
					controlPanel.ColumnCount = templatePanel.ColumnCount;
					// With FixedSize the panel cannot grow, so every cloned child must fit the row
					// and column counts copied from the template.
					controlPanel.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
					foreach (Control ctrlTemp in templatePanel.Controls)
					{
						TableLayoutPanelCellPosition ndx = templatePanel.GetCellPosition(ctrlTemp);
						// The call is recursive, with column 0, so nested controls are built the
						// same way and take their names from the row.
						Control ctrlNew = ((ITemplateControlFactory)this).NewControl(row, 0, ctrlTemp);
						controlPanel.Controls.Add(ctrlNew, ndx.Column, ndx.Row);

						// if template control opts to skip automatic clone
						ICanApplyAsControlTemplate canApplyAsControlTemplate = ctrlTemp as ICanApplyAsControlTemplate;
						if (canApplyAsControlTemplate != null)
						{
							// A template control that handles its own copying replaces the generic
							// property copy.
							canApplyAsControlTemplate.ApplyAsControlTemplate(ctrlNew);
						}
						else
						{
							ControlHelper.ApplyControlTemplate(ctrlTemp, ctrlNew);
						}
					}
					retValue = controlPanel;
				}
				else
				{
					// Any template control type not listed above makes the whole row fail to
					// build.
					throw new NotImplementedException("Type " + ctrlTemplate.GetType().Name + " is not implemented.");
				}

				string nameBase;
				int nameNumber;
				ExtractNameAndNumber(ctrlTemplate.Name, out nameBase, out nameNumber);
				// Only templates whose names end in digits are renamed per row; for example,
				// "lblName3" on row 5 becomes "lblName5". Other controls keep the default name.
				if (0 <= nameNumber)
				{
					retValue.Name = nameBase + row.ToString();
				}
				return retValue;
			}

			#region extract Name and Number

			static void ExtractNameAndNumber(string name, out string nameBase, out int number)
			{
				// The scan starts one before the last character, so the last character is always
				// treated as part of the number. For "chk12", the scan stops at 'k', giving base
				// "chk" and number 12. A name of one character or fewer, or one whose trailing
				// part never parses, such as "abc", gives -1 and the whole name as the base.
				for (int iChar = name.Length - 2; 0 <= iChar; --iChar)
				{
					if (!char.IsDigit(name[iChar]))
					{
						int lenBase = iChar + 1;
						nameBase = name.Substring(0, lenBase);
						string tokenNumber = name.Substring(lenBase);
						if (int.TryParse(tokenNumber, out number))
						{
							return;
						}
					}
				}
				number = -1;
				nameBase = name;
			}

			#endregion

			public MachinePartControlFactory(frmForcedReject outer)
			{
				m_outer = outer;
			}
		}
	}
}
