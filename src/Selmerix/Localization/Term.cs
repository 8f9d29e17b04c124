/*
 * Maps each term to a fixed StrID_F built from integer literals, and exposes it through one nested
 * static class per term, so callers write Term.Ring.Dflt or Term.Zone.LightingArray instead of raw
 * numbers. Each field passes a first number that no other nested class uses and a second number of
 * 0; only the non-Dflt variants add a third number of 1 or 2. Most classes hold just Dflt, a few
 * add named variants beside it, and some carry variants with no Dflt at all. The classes share no
 * state and need no call order, since each field depends only on its own literal arguments.
 */
namespace Selmerix.Localization {
    /// <summary>
    /// Term declares no fields of its own and cannot be instantiated. It only groups the nested
    /// classes, so every identifier is reached through two names, the class and then the field.
    /// </summary>
    public static class Term {
        /// <summary>
        /// Region opens the numbering at first argument 0. From here the first argument climbs by
        /// one with each nested class in declaration order, apart from the skips and the single
        /// out-of-place value noted further down.
        /// </summary>
        public static class Region {
            /// <summary>
            /// Every Dflt field in Term uses this two-argument form with 0 as the second argument.
            /// For example, Region is (0, 0), Enhancement is (1, 0) and Defects is (2, 0).
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(0, 0);
        }
        /// <summary>
        /// Each nested class is its own static type, so this readonly field is set by Enhancement's
        /// own type initializer. That runs no later than the first read of Term.Enhancement.Dflt,
        /// and the field cannot be reassigned afterwards.
        /// </summary>
        public static class Enhancement {
            public static readonly StrID_F Dflt = new StrID_F(1, 0);
        }
        public static class Defects {
            public static readonly StrID_F Dflt = new StrID_F(2, 0);
        }
        /// <summary>
        /// Ring pairs a Dflt with a named variant. Distribution, Zone, Contrast, Empty_Pocket and
        /// Gold_Standard use the same two-field layout; every other class holds a single field.
        /// </summary>
        public static class Ring {
            public static readonly StrID_F Dflt = new StrID_F(3, 0);
            /// <summary>
            /// This variant keeps Ring's first and second numbers and adds 1 as a third argument.
            /// It is told apart from Ring.Dflt only by that trailing number: (3, 0) versus (3, 0,
            /// 1).
            /// </summary>
            public static readonly StrID_F LightingArray = new StrID_F(3, 0, 1);
        }
        /// <summary>
        /// Inspection.Dflt is (4, 0). Correlation.Inspection further down is a different value,
        /// (59, 0, 1), even though the name matches, so read the class qualifier before the field
        /// name when tracing callers.
        /// </summary>
        public static class Inspection {
            public static readonly StrID_F Dflt = new StrID_F(4, 0);
        }
        /// <summary>
        /// Intellimass takes 5 and Intellispec takes 7, with Cal_Units at 6 between them. These
        /// numbers follow declaration order, not name, so moving a class within Term changes
        /// nothing as long as its literal stays.
        /// </summary>
        public static class Intellimass {
            public static readonly StrID_F Dflt = new StrID_F(5, 0);
        }
        /// <summary>
        /// Cal_Units keeps its underscore spelling. Renaming any nested class changes the path
        /// every caller compiles against, while the numbers passed to StrID_F stay the same.
        /// </summary>
        public static class Cal_Units {
            public static readonly StrID_F Dflt = new StrID_F(6, 0);
        }
        public static class Intellispec {
            public static readonly StrID_F Dflt = new StrID_F(7, 0);
        }
        public static class Registration {
            public static readonly StrID_F Dflt = new StrID_F(8, 0);
        }
        /// <summary>
        /// Template_Registration takes 9, one after Registration's 8. The two are separate types
        /// with no shared field, so adding a variant to one leaves the other's value untouched.
        /// </summary>
        public static class Template_Registration {
            public static readonly StrID_F Dflt = new StrID_F(9, 0);
        }
        /// <summary>
        /// Part (10) and Part_Program (11) are distinct classes. If two classes were handed the
        /// same first number, their Dflt fields would be built from identical arguments; the
        /// sequence here keeps each first number to one class.
        /// </summary>
        public static class Part {
            public static readonly StrID_F Dflt = new StrID_F(10, 0);
        }
        public static class Part_Program {
            public static readonly StrID_F Dflt = new StrID_F(11, 0);
        }
        /// <summary>
        /// Rectangle.Dflt is (12, 0). It is unrelated to Bounding_Rectangle (172) and
        /// ROI_Extraction_Rectangle (137), so a near match in name gives a different identifier
        /// with no compile error.
        /// </summary>
        public static class Rectangle {
            public static readonly StrID_F Dflt = new StrID_F(12, 0);
        }
        public static class Polygon {
            public static readonly StrID_F Dflt = new StrID_F(13, 0);
        }
        public static class Ellipse {
            public static readonly StrID_F Dflt = new StrID_F(14, 0);
        }
        public static class Adaptive {
            public static readonly StrID_F Dflt = new StrID_F(15, 0);
        }
        public static class Measure_ROI {
            public static readonly StrID_F Dflt = new StrID_F(16, 0);
        }
        public static class Clipping {
            public static readonly StrID_F Dflt = new StrID_F(17, 0);
        }
        public static class Stretch_Grayshades {
            public static readonly StrID_F Dflt = new StrID_F(18, 0);
        }
        public static class Subtract_Bias {
            public static readonly StrID_F Dflt = new StrID_F(19, 0);
        }
        public static class Savgol_Filter {
            public static readonly StrID_F Dflt = new StrID_F(20, 0);
        }
        /// <summary>
        /// Callers must spell this class exactly as Term.Hi_minus_Pass_Filter. Its number, 21,
        /// falls between Savgol_Filter at 20 and Low_minus_Pass_Filter at 22.
        /// </summary>
        public static class Hi_minus_Pass_Filter {
            public static readonly StrID_F Dflt = new StrID_F(21, 0);
        }
        public static class Low_minus_Pass_Filter {
            public static readonly StrID_F Dflt = new StrID_F(22, 0);
        }
        public static class Gamma_Correction {
            public static readonly StrID_F Dflt = new StrID_F(23, 0);
        }
        public static class Grow_Dark_Areas {
            public static readonly StrID_F Dflt = new StrID_F(24, 0);
        }
        public static class Grow_Light_Areas {
            public static readonly StrID_F Dflt = new StrID_F(25, 0);
        }
        public static class Absolute_Difference {
            public static readonly StrID_F Dflt = new StrID_F(26, 0);
        }
        public static class Fix_Saturation {
            public static readonly StrID_F Dflt = new StrID_F(27, 0);
        }
        public static class Mirror_Region {
            public static readonly StrID_F Dflt = new StrID_F(28, 0);
        }
        public static class Rotate_Region {
            public static readonly StrID_F Dflt = new StrID_F(29, 0);
        }
        public static class Mask_Region {
            public static readonly StrID_F Dflt = new StrID_F(30, 0);
        }
        public static class Radial_Edge {
            public static readonly StrID_F Dflt = new StrID_F(31, 0);
        }
        public static class Hough {
            public static readonly StrID_F Dflt = new StrID_F(32, 0);
        }
        /// <summary>
        /// Feature has no Dflt field, so Term.Feature.Dflt does not compile. Callers must choose
        /// Registration or NotDefect, which both use first number 33.
        /// </summary>
        public static class Feature {
            /// <summary>
            /// This Registration is a field, (33, 0, 1), and has nothing to do with the nested
            /// class Term.Registration, whose Dflt is (8, 0). Here the same word names both a class
            /// and a field.
            /// </summary>
            public static readonly StrID_F Registration = new StrID_F(33, 0, 1);
            /// <summary>
            /// A third argument of 2 appears in only two fields: this one and
            /// Correlation.MachinePart, (59, 0, 2). Every other variant uses 1.
            /// </summary>
            public static readonly StrID_F NotDefect = new StrID_F(33, 0, 2);
        }
        public static class Center_of_Mass {
            public static readonly StrID_F Dflt = new StrID_F(34, 0);
        }
        public static class Centerline {
            public static readonly StrID_F Dflt = new StrID_F(35, 0);
        }
        public static class Finish_Location {
            public static readonly StrID_F Dflt = new StrID_F(36, 0);
        }
        public static class Orientation {
            public static readonly StrID_F Dflt = new StrID_F(37, 0);
        }
        public static class Pattern_Match {
            public static readonly StrID_F Dflt = new StrID_F(38, 0);
        }
        public static class Edge_Pattern_Match {
            public static readonly StrID_F Dflt = new StrID_F(39, 0);
        }
        public static class Midline {
            public static readonly StrID_F Dflt = new StrID_F(40, 0);
        }
        /// <summary>
        /// Mass (41), Mass_Empty_Pocket (43) and Empty_Pocket (53) are three separate classes. Code
        /// that swaps one for another still compiles but resolves to a different first number.
        /// </summary>
        public static class Mass {
            public static readonly StrID_F Dflt = new StrID_F(41, 0);
        }
        public static class Analysis {
            public static readonly StrID_F Dflt = new StrID_F(42, 0);
        }
        public static class Mass_Empty_Pocket {
            public static readonly StrID_F Dflt = new StrID_F(43, 0);
        }
        public static class Ambient {
            public static readonly StrID_F Dflt = new StrID_F(44, 0);
        }
        public static class Shape_Check {
            public static readonly StrID_F Dflt = new StrID_F(45, 0);
        }
        public static class Distribution {
            public static readonly StrID_F Dflt = new StrID_F(46, 0);
            /// <summary>
            /// Statistics reuses 46 from Distribution.Dflt. Every variant that sits beside a Dflt
            /// keeps its class's first number, except Empty_Pocket.Concept.
            /// </summary>
            public static readonly StrID_F Statistics = new StrID_F(46, 0, 1);
        }
        public static class Edge {
            public static readonly StrID_F Dflt = new StrID_F(47, 0);
        }
        public static class Edge_Blob {
            public static readonly StrID_F Dflt = new StrID_F(48, 0);
        }
        /// <summary>
        /// Zone.LightingArray and Ring.LightingArray share a field name and a third argument of 1.
        /// They stay distinct only through their first numbers, 49 and 3.
        /// </summary>
        public static class Zone {
            public static readonly StrID_F Dflt = new StrID_F(49, 0);
            public static readonly StrID_F LightingArray = new StrID_F(49, 0, 1);
        }
        public static class Zone_Blob {
            public static readonly StrID_F Dflt = new StrID_F(50, 0);
        }
        public static class Measurement {
            public static readonly StrID_F Dflt = new StrID_F(51, 0);
        }
        /// <summary>
        /// Contrast.Sensor is (52, 0, 1) and Laser.Sensor is (189, 0, 1). Both differ from
        /// Sensor.Dflt, (82, 0), which belongs to a class of its own.
        /// </summary>
        public static class Contrast {
            public static readonly StrID_F Dflt = new StrID_F(52, 0);
            public static readonly StrID_F Sensor = new StrID_F(52, 0, 1);
        }
        /// <summary>
        /// Empty_Pocket is the one class whose fields do not share a first number: Dflt is built
        /// from 53, Concept from 214.
        /// </summary>
        public static class Empty_Pocket {
            public static readonly StrID_F Dflt = new StrID_F(53, 0);
            /// <summary>
            /// 214 is the number skipped between Simulation_Image_File (213) and Lift_and_Rails
            /// (215). No class declared at that spot uses it, so this is the only field built from
            /// 214.
            /// </summary>
            public static readonly StrID_F Concept = new StrID_F(214, 0, 1);
        }
        public static class Light_Meter {
            public static readonly StrID_F Dflt = new StrID_F(54, 0);
        }
        /// <summary>
        /// Fill_Height takes 55. Fill_Height_minus_Segmented (237) and Fill_Height_HF_Cap_Present
        /// (272) are separate classes with their own numbers, not variants of this one.
        /// </summary>
        public static class Fill_Height {
            public static readonly StrID_F Dflt = new StrID_F(55, 0);
        }
        public static class Measure_Extract {
            public static readonly StrID_F Dflt = new StrID_F(56, 0);
        }
        public static class Distance {
            public static readonly StrID_F Dflt = new StrID_F(57, 0);
        }
        public static class Angle {
            public static readonly StrID_F Dflt = new StrID_F(58, 0);
        }
        /// <summary>
        /// Like Feature, Correlation carries only variants, (59, 0, 1) and (59, 0, 2), and no Dflt.
        /// Feature_Correlation (208) and Correlation_Value (209) are unrelated classes.
        /// </summary>
        public static class Correlation {
            public static readonly StrID_F Inspection = new StrID_F(59, 0, 1);
            public static readonly StrID_F MachinePart = new StrID_F(59, 0, 2);
        }
        /// <summary>
        /// Body_Maker_ID takes 60, while BMID takes 227 and Body_Maker takes 177. Each is a
        /// distinct class, and none refers to the others.
        /// </summary>
        public static class Body_Maker_ID {
            public static readonly StrID_F Dflt = new StrID_F(60, 0);
        }
        public static class Logical_Operation {
            public static readonly StrID_F Dflt = new StrID_F(61, 0);
        }
        public static class Any_of {
            public static readonly StrID_F Dflt = new StrID_F(62, 0);
        }
        public static class All_of {
            public static readonly StrID_F Dflt = new StrID_F(63, 0);
        }
        public static class None_of {
            public static readonly StrID_F Dflt = new StrID_F(64, 0);
        }
        /// <summary>
        /// If_minus_Else (65) ends a run. The next class, Camera, takes 67, and no field in Term is
        /// built from 66.
        /// </summary>
        public static class If_minus_Else {
            public static readonly StrID_F Dflt = new StrID_F(65, 0);
        }
        /// <summary>
        /// Camera.Dflt is (67, 0). Triggered_Mode.Camera, (175, 0, 1), further down is a separate
        /// value; that field name does not point at this class.
        /// </summary>
        public static class Camera {
            public static readonly StrID_F Dflt = new StrID_F(67, 0);
        }
        public static class Base {
            public static readonly StrID_F Dflt = new StrID_F(68, 0);
        }
        public static class Neck {
            public static readonly StrID_F Dflt = new StrID_F(69, 0);
        }
        public static class Seal {
            public static readonly StrID_F Dflt = new StrID_F(70, 0);
        }
        public static class Converted_End {
            public static readonly StrID_F Dflt = new StrID_F(71, 0);
        }
        /// <summary>
        /// Inside Term, the simple name Application binds to this nested class before any
        /// same-named type from an imported namespace. Code added within Term must qualify such an
        /// outside type.
        /// </summary>
        public static class Application {
            public static readonly StrID_F Dflt = new StrID_F(72, 0);
        }
        public static class PET {
            public static readonly StrID_F Dflt = new StrID_F(73, 0);
        }
        public static class Chute {
            public static readonly StrID_F Dflt = new StrID_F(74, 0);
        }
        public static class Blow_molder {
            public static readonly StrID_F Dflt = new StrID_F(75, 0);
        }
        public static class Extractor {
            public static readonly StrID_F Dflt = new StrID_F(76, 0);
        }
        public static class RetroSpec {
            public static readonly StrID_F Dflt = new StrID_F(77, 0);
        }
        public static class Ribbon {
            public static readonly StrID_F Dflt = new StrID_F(78, 0);
        }
        /// <summary>
        /// Loop takes 79 and the next class, Lane, takes 81. No field here uses 80.
        /// </summary>
        public static class Loop {
            public static readonly StrID_F Dflt = new StrID_F(79, 0);
        }
        public static class Lane {
            public static readonly StrID_F Dflt = new StrID_F(81, 0);
        }
        public static class Sensor {
            public static readonly StrID_F Dflt = new StrID_F(82, 0);
        }
        /// <summary>
        /// User (83) and Pseudo_User (188) are unrelated classes here. Nothing in Term links one
        /// term's value to another's.
        /// </summary>
        public static class User {
            public static readonly StrID_F Dflt = new StrID_F(83, 0);
        }
        public static class Alarm {
            public static readonly StrID_F Dflt = new StrID_F(84, 0);
        }
        public static class Alert {
            public static readonly StrID_F Dflt = new StrID_F(85, 0);
        }
        public static class Part_Type {
            public static readonly StrID_F Dflt = new StrID_F(86, 0);
        }
        /// <summary>
        /// Role takes 87. Operator, Mechanic, Designer and Administrator follow later at 91 through
        /// 94 and are separate classes, not variants of Role.
        /// </summary>
        public static class Role {
            public static readonly StrID_F Dflt = new StrID_F(87, 0);
        }
        public static class Inspection_Tree {
            public static readonly StrID_F Dflt = new StrID_F(88, 0);
        }
        public static class Walk_minus_by {
            public static readonly StrID_F Dflt = new StrID_F(89, 0);
        }
        public static class Change_Log {
            public static readonly StrID_F Dflt = new StrID_F(90, 0);
        }
        public static class Operator {
            public static readonly StrID_F Dflt = new StrID_F(91, 0);
        }
        public static class Mechanic {
            public static readonly StrID_F Dflt = new StrID_F(92, 0);
        }
        public static class Designer {
            public static readonly StrID_F Dflt = new StrID_F(93, 0);
        }
        /// <summary>
        /// Administrator takes 94 and the next class, Rejector, takes 96. 95 is unused in Term.
        /// </summary>
        public static class Administrator {
            public static readonly StrID_F Dflt = new StrID_F(94, 0);
        }
        public static class Rejector {
            public static readonly StrID_F Dflt = new StrID_F(96, 0);
        }
        public static class OPC {
            public static readonly StrID_F Dflt = new StrID_F(97, 0);
        }
        public static class System_Overview {
            public static readonly StrID_F Dflt = new StrID_F(98, 0);
        }
        public static class Lane_Overview {
            public static readonly StrID_F Dflt = new StrID_F(99, 0);
        }
        /// <summary>
        /// ChromaPulse takes 100 and MP takes 102. No field uses 101.
        /// </summary>
        public static class ChromaPulse {
            public static readonly StrID_F Dflt = new StrID_F(100, 0);
        }
        /// <summary>
        /// Gaps in the first numbers do not affect Term itself, because nothing here iterates,
        /// counts or indexes the terms. Each field rests only on its own literal arguments.
        /// </summary>
        public static class MP {
            public static readonly StrID_F Dflt = new StrID_F(102, 0);
        }
        public static class Part_Tracker {
            public static readonly StrID_F Dflt = new StrID_F(103, 0);
        }
        public static class Support_Package {
            public static readonly StrID_F Dflt = new StrID_F(104, 0);
        }
        public static class Report {
            public static readonly StrID_F Dflt = new StrID_F(105, 0);
        }
        public static class Machine_Part {
            public static readonly StrID_F Dflt = new StrID_F(106, 0);
        }
        public static class Mass_Scaling {
            public static readonly StrID_F Dflt = new StrID_F(107, 0);
        }
        public static class Mass_Calibration {
            public static readonly StrID_F Dflt = new StrID_F(108, 0);
        }
        public static class PDX {
            public static readonly StrID_F Dflt = new StrID_F(109, 0);
        }
        public static class Reject_Confirm {
            public static readonly StrID_F Dflt = new StrID_F(110, 0);
        }
        public static class SPC {
            public static readonly StrID_F Dflt = new StrID_F(111, 0);
        }
        public static class Defect_Database {
            public static readonly StrID_F Dflt = new StrID_F(112, 0);
        }
        /// <summary>
        /// Short class names such as NT, PD, MP and SIM are used exactly as spelled. Each still
        /// follows the one-first-number-per-class pattern; NT is 113.
        /// </summary>
        public static class NT {
            public static readonly StrID_F Dflt = new StrID_F(113, 0);
        }
        public static class Light_Tree {
            public static readonly StrID_F Dflt = new StrID_F(114, 0);
        }
        public static class Backlight {
            public static readonly StrID_F Dflt = new StrID_F(115, 0);
        }
        public static class Bottle_Reading {
            public static readonly StrID_F Dflt = new StrID_F(116, 0);
        }
        public static class Immediate_Mode {
            public static readonly StrID_F Dflt = new StrID_F(117, 0);
        }
        public static class Snap_Mode {
            public static readonly StrID_F Dflt = new StrID_F(118, 0);
        }
        public static class Sidewall {
            public static readonly StrID_F Dflt = new StrID_F(119, 0);
        }
        /// <summary>
        /// PD (120) and Part_Detect (121) are separate classes with adjacent numbers.
        /// Local_Part_Detect at 268 is a third, separate one.
        /// </summary>
        public static class PD {
            public static readonly StrID_F Dflt = new StrID_F(120, 0);
        }
        public static class Part_Detect {
            public static readonly StrID_F Dflt = new StrID_F(121, 0);
        }
        public static class Encoder_Ticks {
            public static readonly StrID_F Dflt = new StrID_F(122, 0);
        }
        public static class Part_minus_Present_Delay {
            public static readonly StrID_F Dflt = new StrID_F(123, 0);
        }
        /// <summary>
        /// Pocket_Sensor (124), Mass_Sensor (147), Scalar_Sensor (170) and Generic_Sensor (190)
        /// each hold their own Dflt. None is a variant of Sensor.Dflt (82).
        /// </summary>
        public static class Pocket_Sensor {
            public static readonly StrID_F Dflt = new StrID_F(124, 0);
        }
        public static class Walk_minus_By_Group {
            public static readonly StrID_F Dflt = new StrID_F(125, 0);
        }
        public static class Mass_Lighting {
            public static readonly StrID_F Dflt = new StrID_F(126, 0);
        }
        public static class Fill_Level {
            public static readonly StrID_F Dflt = new StrID_F(127, 0);
        }
        public static class Learn {
            public static readonly StrID_F Dflt = new StrID_F(128, 0);
        }
        public static class Internal_Error {
            public static readonly StrID_F Dflt = new StrID_F(129, 0);
        }
        public static class Parameter {
            public static readonly StrID_F Dflt = new StrID_F(130, 0);
        }
        /// <summary>
        /// Rollback (131) and Rollback_Shadow (132) are adjacent but independent. Neither field
        /// reads the other's value, and their type initializers run separately.
        /// </summary>
        public static class Rollback {
            public static readonly StrID_F Dflt = new StrID_F(131, 0);
        }
        public static class Rollback_Shadow {
            public static readonly StrID_F Dflt = new StrID_F(132, 0);
        }
        public static class Wizard {
            public static readonly StrID_F Dflt = new StrID_F(133, 0);
        }
        /// <summary>
        /// Part_Tracker (103), Part_Tracking (134) and Multi_minus_Zone_Part_Tracking (271) differ
        /// by only a few characters. Picking the wrong class compiles without error and yields a
        /// different identifier.
        /// </summary>
        public static class Part_Tracking {
            public static readonly StrID_F Dflt = new StrID_F(134, 0);
        }
        public static class RetroSpec_Population_View {
            public static readonly StrID_F Dflt = new StrID_F(135, 0);
        }
        public static class RetroSpec_Part_View {
            public static readonly StrID_F Dflt = new StrID_F(136, 0);
        }
        public static class ROI_Extraction_Rectangle {
            public static readonly StrID_F Dflt = new StrID_F(137, 0);
        }
        public static class RetroSpec_Data_Set {
            public static readonly StrID_F Dflt = new StrID_F(138, 0);
        }
        public static class Inspection_Tree_View {
            public static readonly StrID_F Dflt = new StrID_F(139, 0);
        }
        public static class Application_Template {
            public static readonly StrID_F Dflt = new StrID_F(140, 0);
        }
        public static class Dimension {
            public static readonly StrID_F Dflt = new StrID_F(141, 0);
        }
        public static class Continuity {
            public static readonly StrID_F Dflt = new StrID_F(142, 0);
        }
        public static class Focus_Device {
            public static readonly StrID_F Dflt = new StrID_F(143, 0);
        }
        public static class Discovery {
            public static readonly StrID_F Dflt = new StrID_F(144, 0);
        }
        public static class Lighting_Controller {
            public static readonly StrID_F Dflt = new StrID_F(145, 0);
        }
        public static class Inspection_Module {
            public static readonly StrID_F Dflt = new StrID_F(146, 0);
        }
        public static class Mass_Sensor {
            public static readonly StrID_F Dflt = new StrID_F(147, 0);
        }
        public static class Section_Weight {
            public static readonly StrID_F Dflt = new StrID_F(148, 0);
        }
        public static class Application_Type {
            public static readonly StrID_F Dflt = new StrID_F(149, 0);
        }
        /// <summary>
        /// Term.Lighting_Array.Dflt is (150, 0). It is not the same value as either LightingArray
        /// variant under Ring or Zone, despite the similar spelling.
        /// </summary>
        public static class Lighting_Array {
            public static readonly StrID_F Dflt = new StrID_F(150, 0);
        }
        public static class Preform {
            public static readonly StrID_F Dflt = new StrID_F(151, 0);
        }
        public static class Color_Distance {
            public static readonly StrID_F Dflt = new StrID_F(152, 0);
        }
        public static class Label_Skew_Extract {
            public static readonly StrID_F Dflt = new StrID_F(153, 0);
        }
        public static class RGB {
            public static readonly StrID_F Dflt = new StrID_F(154, 0);
        }
        public static class Strobe {
            public static readonly StrID_F Dflt = new StrID_F(155, 0);
        }
        /// <summary>
        /// Mass_Scaling_History (156) is separate from Mass_Scaling (107) and Mass_Calibration
        /// (108).
        /// </summary>
        public static class Mass_Scaling_History {
            public static readonly StrID_F Dflt = new StrID_F(156, 0);
        }
        public static class Cavity {
            public static readonly StrID_F Dflt = new StrID_F(157, 0);
        }
        public static class Mold {
            public static readonly StrID_F Dflt = new StrID_F(158, 0);
        }
        public static class Cavity_Dump {
            public static readonly StrID_F Dflt = new StrID_F(159, 0);
        }
        public static class Tolerance_Limits {
            public static readonly StrID_F Dflt = new StrID_F(160, 0);
        }
        /// <summary>
        /// Root through Tree take an unbroken run of first numbers, 161 to 169, one per class in
        /// declaration order.
        /// </summary>
        public static class Root {
            public static readonly StrID_F Dflt = new StrID_F(161, 0);
        }
        public static class Node {
            public static readonly StrID_F Dflt = new StrID_F(162, 0);
        }
        public static class Leaf {
            public static readonly StrID_F Dflt = new StrID_F(163, 0);
        }
        public static class Parent {
            public static readonly StrID_F Dflt = new StrID_F(164, 0);
        }
        public static class Child {
            public static readonly StrID_F Dflt = new StrID_F(165, 0);
        }
        public static class Sibling {
            public static readonly StrID_F Dflt = new StrID_F(166, 0);
        }
        public static class Ancestor {
            public static readonly StrID_F Dflt = new StrID_F(167, 0);
        }
        public static class Descendant {
            public static readonly StrID_F Dflt = new StrID_F(168, 0);
        }
        public static class Tree {
            public static readonly StrID_F Dflt = new StrID_F(169, 0);
        }
        public static class Scalar_Sensor {
            public static readonly StrID_F Dflt = new StrID_F(170, 0);
        }
        public static class Extraction {
            public static readonly StrID_F Dflt = new StrID_F(171, 0);
        }
        public static class Bounding_Rectangle {
            public static readonly StrID_F Dflt = new StrID_F(172, 0);
        }
        public static class Trimming {
            public static readonly StrID_F Dflt = new StrID_F(173, 0);
        }
        public static class Finish {
            public static readonly StrID_F Dflt = new StrID_F(174, 0);
        }
        /// <summary>
        /// Triggered_Mode holds only a Camera variant. Term.Triggered_Mode.Dflt does not exist, so
        /// callers must use the variant.
        /// </summary>
        public static class Triggered_Mode {
            public static readonly StrID_F Camera = new StrID_F(175, 0, 1);
        }
        public static class Counter {
            public static readonly StrID_F Dflt = new StrID_F(176, 0);
        }
        public static class Body_Maker {
            public static readonly StrID_F Dflt = new StrID_F(177, 0);
        }
        public static class Diverter {
            public static readonly StrID_F Dflt = new StrID_F(178, 0);
        }
        public static class Tunnel {
            public static readonly StrID_F Dflt = new StrID_F(179, 0);
        }
        public static class Integrated_Tunnel {
            public static readonly StrID_F Dflt = new StrID_F(180, 0);
        }
        public static class Compact_Single_Lane {
            public static readonly StrID_F Dflt = new StrID_F(181, 0);
        }
        /// <summary>
        /// CSL (182) and Compact_Single_Lane (181) are distinct classes with distinct first
        /// numbers. Neither is defined in terms of the other.
        /// </summary>
        public static class CSL {
            public static readonly StrID_F Dflt = new StrID_F(182, 0);
        }
        public static class SmartCAL {
            public static readonly StrID_F Dflt = new StrID_F(183, 0);
        }
        public static class Hanging {
            public static readonly StrID_F Dflt = new StrID_F(184, 0);
        }
        public static class Hang_Dump {
            public static readonly StrID_F Dflt = new StrID_F(185, 0);
        }
        /// <summary>
        /// Inside Term, the simple name Process binds to this nested class before a type of the
        /// same name from an imported namespace. Code written within Term must fully qualify the
        /// outside type.
        /// </summary>
        public static class Process {
            public static readonly StrID_F Dflt = new StrID_F(186, 0);
        }
        public static class Crash {
            public static readonly StrID_F Dflt = new StrID_F(187, 0);
        }
        public static class Pseudo_User {
            public static readonly StrID_F Dflt = new StrID_F(188, 0);
        }
        /// <summary>
        /// Laser has no Dflt, only Sensor with third argument 1.
        /// </summary>
        public static class Laser {
            public static readonly StrID_F Sensor = new StrID_F(189, 0, 1);
        }
        public static class Generic_Sensor {
            public static readonly StrID_F Dflt = new StrID_F(190, 0);
        }
        public static class Extended_I_O {
            public static readonly StrID_F Dflt = new StrID_F(191, 0);
        }
        public static class Inspection_Type {
            public static readonly StrID_F Dflt = new StrID_F(192, 0);
        }
        public static class Spill {
            public static readonly StrID_F Dflt = new StrID_F(193, 0);
        }
        public static class Spill_Record {
            public static readonly StrID_F Dflt = new StrID_F(194, 0);
        }
        public static class Defect_Data_File {
            public static readonly StrID_F Dflt = new StrID_F(195, 0);
        }
        public static class Stale {
            public static readonly StrID_F Dflt = new StrID_F(196, 0);
        }
        public static class Service {
            public static readonly StrID_F Dflt = new StrID_F(197, 0);
        }
        public static class Firmware {
            public static readonly StrID_F Dflt = new StrID_F(198, 0);
        }
        public static class Servo {
            public static readonly StrID_F Dflt = new StrID_F(199, 0);
        }
        /// <summary>
        /// Server (200) and Service (197) are separate classes. Each builds its field from its own
        /// first number.
        /// </summary>
        public static class Server {
            public static readonly StrID_F Dflt = new StrID_F(200, 0);
        }
        public static class ID {
            public static readonly StrID_F Dflt = new StrID_F(201, 0);
        }
        public static class Servo_Gateway {
            public static readonly StrID_F Dflt = new StrID_F(202, 0);
        }
        public static class PDN_I_O_Board {
            /// <summary>
            /// PDN_I_O_Board (203) is unrelated to PLC.Board (216, 0, 1) further down. One is a
            /// class's Dflt and the other a variant field.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(203, 0);
        }
        public static class Group_Priority_Level_Reporting {
            public static readonly StrID_F Dflt = new StrID_F(204, 0);
        }
        /// <summary>
        /// Auto_minus_Learn.Feature is (205, 0, 1) and has nothing to do with the class
        /// Term.Feature, whose variants use 33.
        /// </summary>
        public static class Auto_minus_Learn {
            public static readonly StrID_F Feature = new StrID_F(205, 0, 1);
        }
        public static class Tramp {
            public static readonly StrID_F Dflt = new StrID_F(206, 0);
        }
        public static class Z_axis {
            public static readonly StrID_F Dflt = new StrID_F(207, 0);
        }
        public static class Feature_Correlation {
            public static readonly StrID_F Dflt = new StrID_F(208, 0);
        }
        public static class Correlation_Value {
            public static readonly StrID_F Dflt = new StrID_F(209, 0);
        }
        public static class Nylon_Detection {
            public static readonly StrID_F Dflt = new StrID_F(210, 0);
        }
        public static class Asynchronous_Correlation {
            public static readonly StrID_F Dflt = new StrID_F(211, 0);
        }
        public static class Color_Wheel {
            public static readonly StrID_F Dflt = new StrID_F(212, 0);
        }
        public static class Simulation_Image_File {
            public static readonly StrID_F Dflt = new StrID_F(213, 0);
        }
        public static class Lift_and_Rails {
            public static readonly StrID_F Dflt = new StrID_F(215, 0);
        }
        /// <summary>
        /// PLC carries only the Board variant, so there is no Term.PLC.Dflt.
        /// </summary>
        public static class PLC {
            public static readonly StrID_F Board = new StrID_F(216, 0, 1);
        }
        /// <summary>
        /// Segment.Diverter is (217, 0, 1), while Diverter.Dflt is (178, 0). The field name here
        /// does not resolve to the Diverter class.
        /// </summary>
        public static class Segment {
            public static readonly StrID_F Diverter = new StrID_F(217, 0, 1);
        }
        public static class Adaptive_Reject {
            public static readonly StrID_F Dflt = new StrID_F(218, 0);
        }
        public static class Classify_Failure {
            public static readonly StrID_F Dflt = new StrID_F(219, 0);
        }
        public static class Color_Lane_Indicator {
            public static readonly StrID_F Dflt = new StrID_F(220, 0);
        }
        public static class Time_Line {
            public static readonly StrID_F Dflt = new StrID_F(221, 0);
        }
        public static class Freeze_on_Defect {
            public static readonly StrID_F Dflt = new StrID_F(222, 0);
        }
        public static class Single_Sensor_View {
            public static readonly StrID_F Dflt = new StrID_F(223, 0);
        }
        public static class All_Sensors_View {
            public static readonly StrID_F Dflt = new StrID_F(224, 0);
        }
        public static class Lane_Details_View {
            public static readonly StrID_F Dflt = new StrID_F(225, 0);
        }
        public static class Inspection_minus_Based_Rejecting {
            public static readonly StrID_F Dflt = new StrID_F(226, 0);
        }
        public static class BMID {
            public static readonly StrID_F Dflt = new StrID_F(227, 0);
        }
        /// <summary>
        /// From CIE at 228 through Hue at 234, each class exposes exactly one variant with third
        /// argument 1 and has no Dflt.
        /// </summary>
        public static class CIE {
            public static readonly StrID_F ColorSpaces = new StrID_F(228, 0, 1);
        }
        /// <summary>
        /// L_a_b_ and L_C_h both name their variant CIEStar. The first numbers, 229 and 230, keep
        /// the two values apart.
        /// </summary>
        public static class L_a_b_ {
            public static readonly StrID_F CIEStar = new StrID_F(229, 0, 1);
        }
        public static class L_C_h {
            public static readonly StrID_F CIEStar = new StrID_F(230, 0, 1);
        }
        /// <summary>
        /// Luminance.CIE is a field, while Term.CIE is a class. The qualifying class decides which
        /// one a path means, and Chrominance, Chroma and Hue repeat the same field name with 232 to
        /// 234.
        /// </summary>
        public static class Luminance {
            public static readonly StrID_F CIE = new StrID_F(231, 0, 1);
        }
        public static class Chrominance {
            public static readonly StrID_F CIE = new StrID_F(232, 0, 1);
        }
        public static class Chroma {
            public static readonly StrID_F CIE = new StrID_F(233, 0, 1);
        }
        public static class Hue {
            public static readonly StrID_F CIE = new StrID_F(234, 0, 1);
        }
        /// <summary>
        /// Gold_Standard offers both a plain Dflt, (235, 0), and a CIE variant, (235, 0, 1), unlike
        /// the Luminance-to-Hue run, which has only variants.
        /// </summary>
        public static class Gold_Standard {
            public static readonly StrID_F Dflt = new StrID_F(235, 0);
            public static readonly StrID_F CIE = new StrID_F(235, 0, 1);
        }
        public static class Cylindrical {
            public static readonly StrID_F Dflt = new StrID_F(236, 0);
        }
        public static class Fill_Height_minus_Segmented {
            public static readonly StrID_F Dflt = new StrID_F(237, 0);
        }
        public static class Neckring {
            public static readonly StrID_F Dflt = new StrID_F(238, 0);
        }
        public static class Neckring_Registration {
            public static readonly StrID_F Dflt = new StrID_F(239, 0);
        }
        public static class Closure_Angle {
            public static readonly StrID_F Dflt = new StrID_F(240, 0);
        }
        public static class Black_and_White {
            public static readonly StrID_F Dflt = new StrID_F(241, 0);
        }
        public static class Pocket_Delay {
            public static readonly StrID_F Dflt = new StrID_F(242, 0);
        }
        public static class Color_Extraction {
            public static readonly StrID_F Dflt = new StrID_F(243, 0);
        }
        public static class Color_Replacement {
            public static readonly StrID_F Dflt = new StrID_F(244, 0);
        }
        public static class Part_Bar {
            public static readonly StrID_F Dflt = new StrID_F(245, 0);
        }
        public static class Template_Orientation {
            public static readonly StrID_F Dflt = new StrID_F(246, 0);
        }
        public static class Template_Difference {
            public static readonly StrID_F Dflt = new StrID_F(247, 0);
        }
        public static class Region_Extractions {
            public static readonly StrID_F Dflt = new StrID_F(248, 0);
        }
        public static class Color_Conversion {
            public static readonly StrID_F Dflt = new StrID_F(249, 0);
        }
        public static class IRY {
            public static readonly StrID_F Dflt = new StrID_F(250, 0);
        }
        public static class Measure_Registration {
            public static readonly StrID_F Dflt = new StrID_F(251, 0);
        }
        public static class Closure_Torque {
            public static readonly StrID_F Dflt = new StrID_F(252, 0);
        }
        /// <summary>
        /// Inside Term, the simple name Environment binds to this nested class before
        /// System.Environment. Code added within Term must qualify the system type to reach it.
        /// </summary>
        public static class Environment {
            public static readonly StrID_F Dflt = new StrID_F(253, 0);
        }
        public static class Closure_Pinhole_Detector {
            public static readonly StrID_F Dflt = new StrID_F(254, 0);
        }
        public static class Cluster {
            public static readonly StrID_F Dflt = new StrID_F(255, 0);
        }
        public static class Feature_Detect {
            public static readonly StrID_F Dflt = new StrID_F(256, 0);
        }
        public static class Stock_Change {
            public static readonly StrID_F Dflt = new StrID_F(257, 0);
        }
        public static class Color_Dot {
            public static readonly StrID_F Dflt = new StrID_F(258, 0);
        }
        public static class Standard {
            public static readonly StrID_F Dflt = new StrID_F(259, 0);
        }
        public static class Fixture {
            public static readonly StrID_F Dflt = new StrID_F(260, 0);
        }
        public static class Emitter {
            public static readonly StrID_F Dflt = new StrID_F(261, 0);
        }
        public static class Spindle {
            public static readonly StrID_F Dflt = new StrID_F(262, 0);
        }
        public static class Filler {
            public static readonly StrID_F Dflt = new StrID_F(263, 0);
        }
        public static class Capper {
            public static readonly StrID_F Dflt = new StrID_F(264, 0);
        }
        public static class Alternate_Part_Processing {
            public static readonly StrID_F Dflt = new StrID_F(265, 0);
        }
        public static class Reject_First_Parts {
            public static readonly StrID_F Dflt = new StrID_F(266, 0);
        }
        public static class SIM {
            public static readonly StrID_F Dflt = new StrID_F(267, 0);
        }
        public static class Local_Part_Detect {
            public static readonly StrID_F Dflt = new StrID_F(268, 0);
        }
        public static class Sampling_by_Inspection {
            public static readonly StrID_F Dflt = new StrID_F(269, 0);
        }
        public static class Dual_Snap {
            public static readonly StrID_F Dflt = new StrID_F(270, 0);
        }
        public static class Multi_minus_Zone_Part_Tracking {
            public static readonly StrID_F Dflt = new StrID_F(271, 0);
        }
        /// <summary>
        /// This is the last class and holds the highest first number, 272. A class added below
        /// keeps the one-first-number-per-class pattern only if its number is not already used
        /// above, including 214 held by Empty_Pocket.Concept.
        /// </summary>
        public static class Fill_Height_HF_Cap_Present {
            public static readonly StrID_F Dflt = new StrID_F(272, 0);
        }
    }
}
