// The zone grid of the multi-zone part tracking screen: its rows and their cell values
// (written for the build: the first commit uses them without declaring them).
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LaneConfigurationLib;
using Misc.GUI;
using Misc.Intellispec;

namespace Lane_GUI
{
    /// <summary>An encoder of the tracker (-1: none), shown from 1.</summary>
    public class EncoderIndexItem : IComparable<EncoderIndexItem>
    {
        public readonly int Index;
        public EncoderIndexItem(int index) { Index = index; }
        public int EncoderIndex { get { return Index; } }
        public static explicit operator int(EncoderIndexItem item) { return item == null ? -1 : item.Index; }
        public static explicit operator EncoderIndexItem(int index) { return new EncoderIndexItem(index); }
        public int CompareTo(EncoderIndexItem other) { return Index.CompareTo(other.Index); }
        public static bool operator ==(EncoderIndexItem a, EncoderIndexItem b) { return ReferenceEquals(a, null) || ReferenceEquals(b, null) ? ReferenceEquals(a, b) : a.Index == b.Index; }
        public static bool operator !=(EncoderIndexItem a, EncoderIndexItem b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is EncoderIndexItem && ((EncoderIndexItem)obj).Index == Index; }
        public override int GetHashCode() { return Index; }
        public override string ToString() { return Index < 0 ? "" : (Index + 1).ToString(); }
    }

    /// <summary>A part detect of the tracker (-1: none), shown from 1; the last zone's exit is the outfeed.</summary>
    public class PartDetectIndexItem
    {
        public readonly int Index;
        public readonly bool IsLastZoneExit;
        public PartDetectIndexItem(int index, bool isLastZoneExit = false) { Index = index; IsLastZoneExit = isLastZoneExit; }
        public static explicit operator int(PartDetectIndexItem item) { return item == null ? -1 : item.Index; }
        public static explicit operator PartDetectIndexItem(int index) { return new PartDetectIndexItem(index); }
        public override bool Equals(object obj) { return obj is PartDetectIndexItem && ((PartDetectIndexItem)obj).Index == Index; }
        public override int GetHashCode() { return Index; }
        public override string ToString() { return IsLastZoneExit ? "Out" : Index < 0 ? "" : (Index + 1).ToString(); }
    }

    /// <summary>A zone's name; an unnamed zone shows its number.</summary>
    public class ZoneNameItem
    {
        public readonly int ZoneIndex;
        public string ZoneName;
        public ZoneNameItem(int zoneIndex, string zoneName) { ZoneIndex = zoneIndex; ZoneName = zoneName; }
        public string DefaultName { get { return "Zone " + (ZoneIndex + 1); } }
        public override string ToString() { return string.IsNullOrEmpty(ZoneName) ? DefaultName : ZoneName; }
    }

    public partial class FormMultiZonePTMachineConfiguration
    {
        /// <summary>One zone of the grid: its set-up, what calibration measured and the tracker's diagnostics.</summary>
        public class ZoneRow
        {
            public int ZoneIndex { get; set; }
            public ZoneNameItem Name { get; set; }
            public MultiZonePartTrackingConfiguration.ZoneType Type { get; set; }
            public EncoderIndexItem EncoderIndex { get; set; }
            public PartDetectIndexItem PartDetectIndexForZoneEntrance { get; set; }
            public int Length { get; set; }
            public int ResetLength { get; set; }
            public int PartWidth { get; set; }
            /// <summary>"" for a calibrated width, else the mark of a width scaled by the multiplier.</summary>
            public string IsScaledPartWidth { get; set; }
            public int PartPresentDisable { get; set; }
            public int MeasuredLength { get; set; }
            public int MeasuredPartWidth { get; set; }
            public int[] CorrelationValues = new int[4];
            public void SetCorrelationValue(int ndx, int value) { CorrelationValues[ndx] = value; }
            public int Diagnostics_PartCountIn { get; set; }
            public int Diagnostics_PartCountOut { get; set; }
            public PartDetectIndexItem Diagnostics_PartDetectIn { get; set; }
            public PartDetectIndexItem Diagnostics_PartDetectOut { get; set; }
            public int Diagnostics_BottlesAdded { get; set; }
            public EncoderIndexItem Diagnostics_EncoderIndex { get; set; }
            public int Diagnostics_EncoderRate_Hz { get; set; }

            public ZoneRow() { IsScaledPartWidth = ""; EncoderIndex = new EncoderIndexItem(-1); }
        }

        /// <summary>One machine part of the correlation grid: the lowest and highest raw correlation the tracker saw.</summary>
        public class CorrelationRow
        {
            public MPJoseIndex MPIndex { get; set; }
            public int MinSeen { get; set; }
            public int MaxSeen { get; set; }
        }

        /// <summary>A page of the tools tab in its mode list.</summary>
        public class ToolsModeSelection
        {
            private readonly Control m_panel;
            public string DisplayName;
            public ToolsModeSelection(Control panel) { m_panel = panel; DisplayName = panel.Name; }
            public Control GetSelection() { return m_panel; }
            public override string ToString() { return DisplayName; }
        }

        /// <summary>Checks a new name of the first selected zone: no other zone may have it.</summary>
        public class ZoneNameValidator
        {
            private readonly FormMultiZonePTMachineConfiguration m_form;
            public readonly ZoneRow SelectedZone;
            public ZoneNameValidator(FormMultiZonePTMachineConfiguration form) { m_form = form; SelectedZone = form.GetSelectedZones()[0]; }
            public ValidationResult ValidateZoneName(string text)
            {
                foreach (ZoneRow row in m_form.m_zoneList)
                    if (row != SelectedZone && string.Equals(row.Name.ToString(), text.Trim(), StringComparison.CurrentCultureIgnoreCase)) return ValidationResult.Error;
                return ValidationResult.OK;
            }
        }

        private readonly BindingList<CorrelationRow> m_correlationList = new BindingList<CorrelationRow>();
        private BindingSource m_bsCorrelationListSource;
        private BindingSource m_bsCorrelationList { get { return m_bsCorrelationListSource ?? (m_bsCorrelationListSource = new BindingSource(m_correlationList, null)); } }
        private readonly BindingList<ZoneRow> m_zoneList = new BindingList<ZoneRow>();
        private BindingSource m_bsZoneListSource;
        private BindingSource m_bsZoneList { get { return m_bsZoneListSource ?? (m_bsZoneListSource = new BindingSource(m_zoneList, null)); } }
    }
}
