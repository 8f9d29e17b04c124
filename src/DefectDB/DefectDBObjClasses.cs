/*
 * Defines the in-memory item types that the DefectDB readers fill: named items whose identity is a
 * name-table ID, lane, part program, sensor and inspection items that carry an ID, machine parts
 * with correlation value names, inspection type values and the flat failed-inspection record.
 * Named items compare and hash by NameID alone, so two items with different display names but the
 * same NameID are equal. Several types mark special and all-filter entries with reserved zero or
 * negative IDs. InspectionTypeInfo resolves its display name from attributes on an enum member
 * when it is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Misc.Intellispec;
using RemoteClassLib;

namespace DefectDB
{
    #region Named Identified Item (has a name indirectly identified via NameTable)

    public class NamedItemInfo
    {
        public NameID NameID;       // String name is found in the name table.
        public string DisplayName;  // Local language name (may be the same as translated name)

        public NamedItemInfo()
        {
        }

        public NamedItemInfo(NamedItemInfo src)
        {
            this.NameID = src.NameID;
            this.DisplayName = src.DisplayName;
        }

        public NamedItemInfo(NameID id, string displayName)
        {
            this.NameID = id;
            this.DisplayName = displayName;
        }

        public override string ToString()
        {
            // With no DisplayName this falls back to the object's type name.
            return DisplayName ?? base.ToString();
        }

        /// <summary>
        /// Delegates to operator ==; any object that is not a NamedItemInfo arrives as null and
        /// compares unequal.
        /// </summary>
        public override bool Equals(object obj)
        { return this == (obj as NamedItemInfo); }

        public override int GetHashCode()
        {
            // Hashes only NameID, which matches the equality below.
            return this.NameID.GetHashCode();
        }

        /// <summary>
        /// Two nulls are equal, and a null never equals a non-null; otherwise only NameID is
        /// compared. The runtime type is not checked, so a LaneInfo and a SensorInfo with the same
        /// NameID are equal.
        /// </summary>
        public static bool operator ==(NamedItemInfo lhs, NamedItemInfo rhs)
        {
            if (object.ReferenceEquals(lhs, rhs))
                return true;
            else if (object.ReferenceEquals(lhs, null))
                return false;
            else if (object.ReferenceEquals(null, rhs))
                return false;
            else
                return lhs.NameID == rhs.NameID;
        }

        public static bool operator !=(NamedItemInfo lhs, NamedItemInfo rhs)
        {
            return !(lhs == rhs);
        }
    }

    #endregion // Named Identified Item (has a name indirectly identified via NameTable)

    // All the rest of these items may have an explicit value next to (perhaps in place of) a string.

    #region LaneInfo

    public class LaneInfo : NamedItemInfo, IHasID
    {
        public int ID;

        int IHasID.GetID()
        { return this.ID; }

        /// <summary>
        /// Zero and all negative IDs count as special here.
        /// </summary>
        public bool IsSpecialID()
        {
            return this.ID <= 0;
        }
    }

    #endregion // LaneInfo

    #region PartProgram

    public class PartProgramInfo : NamedItemInfo, IHasID, ICanFilter
    {
        public int ID;

        int IHasID.GetID()
        { return this.ID; }

        public bool IsSpecialID()
        {
            // Unlike LaneInfo, an ID of 0 is not special here; only negative IDs are.
            return this.ID < 0;
        }

        public bool IsAllFilter()
        {
            // ID -2 is the all-filter marker, and because it is negative it is also special.
            return this.ID == -2;
        }
    }

    #endregion // PartProgram

    #region Sensors

    public class SensorInfo : NamedItemInfo, IHasID, ICanFilter
    {
        public int ID;

        int IHasID.GetID()
        { return this.ID; }

        public bool IsSpecialID()
        {
            // Zero and negative IDs are special, so the -2 all-filter entry is special as well.
            return this.ID <= 0;
        }

        public bool IsAllFilter()
        {
            return this.ID == -2;
        }
    }

    #endregion // Sensors

    #region Machine Part Info

    public class MachinePartInfo : NamedItemInfo
    {
        public readonly int RangeMin;
        public readonly int RangeMax;
        /// <summary>
        /// Both constructors replace this initial list.
        /// </summary>
        public readonly List<NamedItemInfo> CorrelationValueNames = new List<NamedItemInfo>();
        public MachinePartInfo(int rangeMin, int rangeMax, List<NamedItemInfo> correlationValueNames)
        {
            this.RangeMin = rangeMin;
            this.RangeMax = rangeMax;
            // Copies the list itself but shares the NamedItemInfo objects with the caller; NameID
            // and DisplayName are left unset.
            this.CorrelationValueNames = new List<NamedItemInfo>(correlationValueNames);
        }

        public MachinePartInfo(MachinePartInfo src)
            : base(src)
        {
            this.RangeMin = src.RangeMin;
            this.RangeMax = src.RangeMax;
            // Unlike the other constructor, this one also copies each correlation name, so the
            // copy shares no item objects with src.
            this.CorrelationValueNames = new List<NamedItemInfo>(src.CorrelationValueNames.Count);
            foreach (var csn in src.CorrelationValueNames)
            {
                this.CorrelationValueNames.Add(new NamedItemInfo(csn));
            }
        }
    }

    #endregion // Machine Part Info

    #region Inspections

    public class InspectionInfo : NamedItemInfo, IHasID, ICanFilter
    {
        public int ID;

        int IHasID.GetID()
        { return this.ID; }

        /// <summary>
        /// Implemented explicitly, so it can only be reached through an IHasID reference.
        /// </summary>
        bool IHasID.IsSpecialID()
        {
            return this.ID < 0;
        }

        public bool IsAllFilter()
        {
            return this.ID == -2;
        }
    }

    #endregion // Inspections

    #region Inspection Value Types

    public class InspectionTypeInfo : ICanFilter
    {
        /// <summary>
        /// Zero is the value of AllFilter and makes IsAllFilter true.
        /// </summary>
        public const int InvalidIntValue = 0;
        readonly int m_intValue = 0;
        public int IntValue
        {
            get
            {
                return m_intValue;
            }
        }

        public InspectionClassType? _InspectionClassType
        {
            get
            {
                return m_inspectionClassType;
            }
        }
        readonly InspectionClassType? m_inspectionClassType = null;

        /// <summary>
        /// Not readonly, because UpdateLocalizedTypeName may rewrite it after construction.
        /// </summary>
        string m_inspectionTypeName = "";
        public string InspectionTypeName
        {
            get
            {
                return m_inspectionTypeName;
            }
        }

        public bool IsAllFilter()
        {
            return this.IntValue == InspectionTypeInfo.InvalidIntValue;
        }

        /// <summary>
        /// Used when remote module might set dynamic suite values that vary based on language.
        /// </summary>
        public void UpdateLocalizedTypeName()
        {
            if (this._InspectionClassType != null)
            {
                // Replaces whatever name the constructor set with the display name of the class
                // type; without a class type the name is left alone.
                this.m_inspectionTypeName = Misc.Enumerations.EnumGUITools.EnumGetItemDisplayName(this._InspectionClassType);
            }
        }

        public static readonly InspectionTypeInfo AllFilter = new InspectionTypeInfo(InspectionTypeInfo.InvalidIntValue);

        public InspectionTypeInfo(int intValue)
        {
            this.m_intValue = intValue;

            // Values outside InspectionTypeDef keep an empty name and a null class type.
            if (Enum.IsDefined(typeof(RemoteClassLib.InspectionUpdateCommands.InspectionTypeDef), intValue))
            {
                RemoteClassLib.InspectionUpdateCommands.InspectionTypeDef val = (RemoteClassLib.InspectionUpdateCommands.InspectionTypeDef)intValue;
                object[] custAttributes = Misc.Attributes.AttributeHandling.EnumItemAttributes.getCustomAttributes(val);
                // Takes the first InspectionClassTypeAttribute found and ignores any later ones.
                foreach (Attribute attr in custAttributes)
                {
                    InspectionClassTypeAttribute icta = attr as InspectionClassTypeAttribute;
                    if (icta != null)
                    {
                        m_inspectionClassType = icta._InspectionClassType;
                        break;
                    }
                }

                if (null == m_inspectionClassType)
                {
                    // Without a class attribute the enum member's own name is the final name,
                    // since the update below changes nothing in that case.
                    m_inspectionTypeName = val.ToString();
                }
            }
            UpdateLocalizedTypeName();
        }

        /// <summary>
        /// Convert from actual value to the enumerated inspection type (defects, correlation, profile, etc.)
        /// </summary>
        /// <param name="intVal">Integer value (as defined in enum RemoteClassLib.InspectionUpdateCommands const values).</param>
        /// <returns>Text name of that value as provided by DefectDB</returns>
        public static string GetInspectionTypeName(AccumulatedReadResults accResults, int intVal)
        {
            List<InspectionTypeInfo> inspectionTypeNameMap = accResults._InspectionTypes;

            // Linear search; the first entry with a matching IntValue wins.
            for (int i = 0; i < inspectionTypeNameMap.Count; i++)
            {
                if (inspectionTypeNameMap[i].IntValue == intVal)
                {
                    return inspectionTypeNameMap[i].InspectionTypeName;
                }
            }

            // Unknown values come back as their decimal text, e.g. 7 gives "7".
            return intVal.ToString();
        }

        public override string ToString()
        {
            return this.InspectionTypeName;
        }
    }

    #endregion // Inspection Value Types

    #region Failed Inspection Records

    public class FailedInspectionRecord
    {
        public long _rowid_;

        public int RecordType;
        public int PartProgramID;
        public int PartProgramNameID;
        public int SensorID;
        public int SensorNameID;
        public int InspectionID;
        public int InspectionNameID;
        public int InspectionType;
        public long PartTimeStamp;
        public int TotalParts;
        public int MPCount;
        /// <summary>
        /// Each record gets its own four-element arrays; they are not shared between instances.
        /// </summary>
        public int[] MP = new int[4];
        public int[] MPCaption =  new int[4];
        public double IndicatorValue;
        public int IndicatorIndex;
        public int FailedIndicatorsCount;
        public int InspectionResultCode;
        public long FilePos;
        public double InspectionSpecific1;
        public int InspectionSpecific2;
    }

    #endregion // Failed Inspection Records
}
