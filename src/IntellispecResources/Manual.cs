/*
 * Lists the manuals with explicit numbers, each labeled through EnumItemDisplayName, and most also
 * marked with NotUsedAfterVersion or NotImplementedUntilVersion taking major and minor numbers.
 * Because every value is numbered explicitly, reordering the members would not change any value's
 * number.
 */
using System;

using Misc.Attributes;
using Misc.Intellispec;

namespace IntellispecResources
{
    /// <summary>
    /// Enumerated list of manuals, with their display names.
    /// </summary>
    public enum Manual
    {
        /// <summary>
        /// OperatorGuide has no version attribute, while every value from TrainingGuide through
        /// VacuumCapConveyorGuide is marked NotUsedAfterVersion(5, 5).
        /// </summary>
        [EnumItemDisplayName(4180, 0, "@Operator's Guide", new object[] { })]
        OperatorGuide = 0,
        [EnumItemDisplayName(2028, 0, "@Training", new object[] { })]
        [NotUsedAfterVersion(5, 5)]
        TrainingGuide = 1,
        [NotUsedAfterVersion(5, 5)]
        [EnumItemDisplayName(4181, 0, "@Software Guide", new object[] { })]
        SoftwareGuide = 2,
        [NotImplementedUntilVersion(5, 5)]
        [NotUsedAfterVersion(5, 5)]
        [EnumItemDisplayName(4192, 0, "@Hardware Guide (Fill Height / Cap Placement 3X, Easy-Install)", new object[] { })]
        HardwareGuideFHCP3xEZ = 3,
        [EnumItemDisplayName(4185, 0, "@Hardware Guide (BNS / Preforms)", new object[] { })]
        [NotUsedAfterVersion(5, 5)]
        [NotImplementedUntilVersion(5, 2)]
        HardwareGuideBNSPreform = 4,
        [EnumItemDisplayName(4187, 0, "@Hardware Guide (Integrated Tunnel)", new object[] { })]
        [NotImplementedUntilVersion(5, 2)]
        [NotUsedAfterVersion(5, 5)]
        HardwareGuideIntegratedTunnel = 5,
        [NotImplementedUntilVersion(5, 2)]
        [NotUsedAfterVersion(5, 5)]
        [EnumItemDisplayName(4189, 0, "@Hardware Guide (Compact Single Lane Plus)", new object[] { })]
        HardwareGuideCSLPlus = 6,
        [NotUsedAfterVersion(5, 5)]
        [EnumItemDisplayName(4184, 0, "@Diverter Guide", new object[] { })]
        DiverterGuide = 7,
        [EnumItemDisplayName(4182, 0, "@Intellimass Guide", new object[] { })]
        [NotUsedAfterVersion(5, 5)]
        IntellimassGuide = 8,
        [EnumItemDisplayName(4193, 0, "@Case Pack Rejector Guide", new object[] { })]
        [NotUsedAfterVersion(5, 5)]
        CasePackRejectorGuide = 9,
        [NotUsedAfterVersion(5, 5)]
        [EnumItemDisplayName(4183, 0, "@System Monitor Guide", new object[] { })]
        SystemMonitorGuide = 10,
        [EnumItemDisplayName(4195, 0, "@Vacuum Cap Conveyor Guide", new object[] { })]
        [NotUsedAfterVersion(5, 5)]
        VacuumCapConveyorGuide = 11,
        /// <summary>
        /// UsersGuide and StandardOperatingProcedures carry only NotImplementedUntilVersion(5, 6),
        /// the only version attribute here above 5.5.
        /// </summary>
        [NotImplementedUntilVersion(5, 6)]
        [EnumItemDisplayName(6705, 0, "@User's Manual", new object[] { })]
        UsersGuide = 12,
        [EnumItemDisplayName(6706, 0, "@Standard Operating Procedures", new object[] { })]
        [NotImplementedUntilVersion(5, 6)]
        StandardOperatingProcedures = 13,
        // The manuals Lane_GUI's help menu groups (Lane_GUI_Manuals); no string ids of their own.
        [EnumItemDisplayName("@Auto Learn Intensity Window Selection")]
        Auto_Learn_Intensity_Window_Selection = 14,
        [EnumItemDisplayName("@Caribou Manual")]
        Caribou_Manual = 15,
        [EnumItemDisplayName("@Smart Sorter Manual")]
        Smart_Sorter_Manual = 16,
    }

}
