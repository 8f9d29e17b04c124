namespace Selmerix.Localization {
    public static partial class Str {
        /// <summary>''The path of the folder is too long (max={0} characters, found={1} characters).''</summary>
        public static class The_path_of_the_folder_is_too_long_max_R0_characters_found_R1_characters_ {
            /// <summary>''The path of the folder is too long (max={0} characters, found={1} characters).''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1226, 2);
        }
        /// <summary>''The path of the folder is too long.''</summary>
        public static class The_path_of_the_folder_is_too_long_ {
            /// <summary>''The path of the folder is too long.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1227, 0);
        }
        /// <summary>''The filename is too long (max={0} characters, found={1} characters).''</summary>
        public static class The_filename_is_too_long_max_R0_characters_found_R1_characters_ {
            /// <summary>''The filename is too long (max={0} characters, found={1} characters).''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1228, 2);
        }
        /// <summary>''The file name is too long.''</summary>
        public static class The_file_name_is_too_long_ {
            /// <summary>''The file name is too long.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1229, 0);
        }
        /// <summary>''The following files cannot be opened for reading:''</summary>
        public static class The_following_files_can_not_be_opened_for_reading_ {
            /// <summary>''The following files cannot be opened for reading:''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1230, 0);
        }
        /// <summary>''Cannot access log files.''</summary>
        public static class Cannot_access_log_files_ {
            /// <summary>''Cannot access log files.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1231, 0);
        }
        /// <summary>
        /// Passed is a StrID_F with text 1232, no placeholders and context 1 (Inspection). Texts
        /// 1232 to 1236 form the inspection state group that follows.
        /// </summary>
        public static class Passed {
            /// <summary>''Passed''</summary>
            public static readonly StrID_F Inspection = new StrID_F(1232, 0, 1);
        }
        /// <summary>
        /// Text 1233 is the Inspection-context state shown when a pass carries a warning.
        /// </summary>
        public static class Passed_with_warning {
            /// <summary>''Passed with warning''</summary>
            public static readonly StrID_F Inspection = new StrID_F(1233, 0, 1);
        }
        /// <summary>
        /// Three fields share text ID 1234 and differ only in the third argument (1, 2, 3). The
        /// same English word is kept apart for the Inspection, Operation and Evaluation contexts so
        /// each can be translated on its own. The ID must stay the same across all three, and the
        /// context numbers must stay distinct.
        /// </summary>
        public static class Failed {
            /// <summary>''Failed''</summary>
            public static readonly StrID_F Inspection = new StrID_F(1234, 0, 1);
            /// <summary>''Failed''</summary>
            public static readonly StrID_F Operation = new StrID_F(1234, 0, 2);
            /// <summary>''Failed''</summary>
            public static readonly StrID_F Evaluation = new StrID_F(1234, 0, 3);
        }
        /// <summary>
        /// Text 1235 is the Incomplete state in the Inspection context.
        /// </summary>
        public static class Incomplete {
            /// <summary>''Incomplete''</summary>
            public static readonly StrID_F Inspection = new StrID_F(1235, 0, 1);
        }
        /// <summary>
        /// Text 1236 is the Unknown state in the Inspection context.
        /// </summary>
        public static class Unknown_state {
            /// <summary>''Unknown state''</summary>
            public static readonly StrID_F Inspection = new StrID_F(1236, 0, 1);
        }
        /// <summary>
        /// Good shares text 1237 between InspectionResult (context 1) and Limits (context 2).
        /// </summary>
        public static class Good {
            /// <summary>''Good''</summary>
            public static readonly StrID_F InspectionResult = new StrID_F(1237, 0, 1);
            /// <summary>''Good''</summary>
            public static readonly StrID_F Limits = new StrID_F(1237, 0, 2);
        }
        /// <summary>
        /// The two fields here have different text IDs, 1238 and 5326, even though both read "Bad".
        /// ValuePlaceholder is a separate text, not a second context of 1238, so it carries its own
        /// context 1 under 5326.
        /// </summary>
        public static class Bad {
            /// <summary>''Bad''</summary>
            public static readonly StrID_F InspectionResult = new StrID_F(1238, 0, 1);
            /// <summary>''Bad''</summary>
            public static readonly StrID_F ValuePlaceholder = new StrID_F(5326, 0, 1);
        }
        /// <summary>
        /// Text 1239 keeps its angle brackets as part of the text, in the InspectionResult context.
        /// </summary>
        public static class Not_Completed {
            /// <summary>'&lt;Not Completed&gt;'</summary>
            public static readonly StrID_F InspectionResult = new StrID_F(1239, 0, 1);
        }
        /// <summary>
        /// The second constructor argument is 0 here because the text has no {n} placeholder. Texts
        /// with placeholders, such as "Elapsed Time (ms): {0}", pass their placeholder count, which
        /// is 1 in that case. The text itself keeps its angle brackets.
        /// </summary>
        public static class Internal_Error {
            /// <summary>'&lt;Internal Error&gt;'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1240, 0);
        }
        /// <summary>''Elapsed Time (ms): {0}''</summary>
        public static class Elapsed_Time_ms_R0 {
            /// <summary>''Elapsed Time (ms): {0}''</summary>
            public static readonly StrID_F Dflt = new StrID_F(1241, 1);
        }
        /// <summary>
        /// Texts 1242 to 1244 are the three calibration source choices. Each has a single Dflt
        /// field with no context argument.
        /// </summary>
        public static class Use_Camera_Calibration {
            /// <summary>''Use Camera Calibration''</summary>
            public static readonly StrID_F Dflt = new StrID_F(1242, 0);
        }
        /// <summary>
        /// Text 1243 is the Part Program calibration choice. It has no context argument.
        /// </summary>
        public static class Use_Part_Program_Calibration {
            /// <summary>''Use Part Program Calibration''</summary>
            public static readonly StrID_F Dflt = new StrID_F(1243, 0);
        }
        /// <summary>
        /// Text 1244 is the Inspection calibration choice. It has no context argument.
        /// </summary>
        public static class Use_Inspection_Calibration {
            /// <summary>''Use Inspection Calibration''</summary>
            public static readonly StrID_F Dflt = new StrID_F(1244, 0);
        }
        /// <summary>
        /// Texts 1245 to 1247 are the plural unit names. Texts 1376 to 1378 further down hold the
        /// singular forms under separate IDs.
        /// </summary>
        public static class Millimeters {
            /// <summary>''Millimeters''</summary>
            public static readonly StrID_F Dflt = new StrID_F(1245, 0);
        }
        /// <summary>
        /// Text 1246 is the plural Inches label.
        /// </summary>
        public static class Inches {
            /// <summary>''Inches''</summary>
            public static readonly StrID_F Dflt = new StrID_F(1246, 0);
        }
        /// <summary>
        /// Text 1247 is the plural Pixels label. The singular "pixel" is a separate ID, 1378.
        /// </summary>
        public static class Pixels {
            /// <summary>''Pixels''</summary>
            public static readonly StrID_F Dflt = new StrID_F(1247, 0);
        }
        /// <summary>
        /// Custom uses text 1248 in three contexts: Units (1), Setting (2) and Color (3).
        /// </summary>
        public static class Custom {
            /// <summary>''Custom''</summary>
            public static readonly StrID_F Units = new StrID_F(1248, 0, 1);
            /// <summary>''Custom''</summary>
            public static readonly StrID_F Setting = new StrID_F(1248, 0, 2);
            /// <summary>''Custom''</summary>
            public static readonly StrID_F Color = new StrID_F(1248, 0, 3);
        }
        /// <summary>
        /// Text 1249 uses the Ambient context, like texts 1251 and 1253. Each has a StrID_S
        /// description text with the next ID.
        /// </summary>
        public static class Max_Amplitude {
            /// <summary>''Max Amplitude''</summary>
            public static readonly StrID_F Ambient = new StrID_F(1249, 0, 1);
        }
        /// <summary>''Look for the maximum amplitude grayshade.''</summary>
        public static class Look_for_the_maximum_amplitude_grayshade_ {
            /// <summary>''Look for the maximum amplitude grayshade.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1250, 0);
        }
        /// <summary>
        /// Text 1251 uses the Ambient context. Its description is text 1252.
        /// </summary>
        public static class Density {
            /// <summary>''Density''</summary>
            public static readonly StrID_F Ambient = new StrID_F(1251, 0, 1);
        }
        /// <summary>''Perform averaging on the grayshades.''</summary>
        public static class Perform_averaging_on_the_grayshades_ {
            /// <summary>''Perform averaging on the grayshades.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1252, 0);
        }
        /// <summary>
        /// Text 1253 uses the Ambient context. Its description is text 1254.
        /// </summary>
        public static class Peak_Percentile {
            /// <summary>''Peak Percentile''</summary>
            public static readonly StrID_F Ambient = new StrID_F(1253, 0, 1);
        }
        /// <summary>''Look for the grayshade above a given percentage of the highest grayshade value.''</summary>
        public static class Look_for_the_grayshade_above_a_given_percentage_of_the_highest_grayshade_value_ {
            /// <summary>''Look for the grayshade above a given percentage of the highest grayshade value.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1254, 0);
        }
        /// <summary>
        /// Texts 1255 to 1257 form the Ambient range choices.
        /// </summary>
        public static class Min_and_Max {
            /// <summary>''Min and Max''</summary>
            public static readonly StrID_F Ambient = new StrID_F(1255, 0, 1);
        }
        /// <summary>
        /// Min Only has two IDs, 1256 for the Ambient context and 6318 for EdgesLocationDisplay.
        /// Each is numbered 1 within its own ID rather than as contexts 1 and 2 of one ID.
        /// </summary>
        public static class Min_Only {
            /// <summary>''Min Only''</summary>
            public static readonly StrID_F Ambient = new StrID_F(1256, 0, 1);
            /// <summary>''Min Only''</summary>
            public static readonly StrID_F EdgesLocationDisplay = new StrID_F(6318, 0, 1);
        }
        /// <summary>
        /// This follows the Min Only pattern: 1257 for Ambient and 6319 for EdgesLocationDisplay,
        /// each with context 1 under its own ID.
        /// </summary>
        public static class Max_Only {
            /// <summary>''Max Only''</summary>
            public static readonly StrID_F Ambient = new StrID_F(1257, 0, 1);
            /// <summary>''Max Only''</summary>
            public static readonly StrID_F EdgesLocationDisplay = new StrID_F(6319, 0, 1);
        }
        /// <summary>
        /// Text 1258 uses the Regions context, and its counterpart 1259 uses Region. Each uses its
        /// own context name.
        /// </summary>
        public static class Treat_Independently {
            /// <summary>''Treat Independently''</summary>
            public static readonly StrID_F Regions = new StrID_F(1258, 0, 1);
        }
        /// <summary>
        /// Text 1259 is in the singular Region context.
        /// </summary>
        public static class Treat_as_1_Region {
            /// <summary>''Treat as 1 Region''</summary>
            public static readonly StrID_F Region = new StrID_F(1259, 0, 1);
        }
        /// <summary>
        /// Texts 1260 to 1264 share the DetectionMode context name, each with context 1 under its
        /// own ID.
        /// </summary>
        public static class Light_Defects {
            /// <summary>''Light Defects''</summary>
            public static readonly StrID_F DetectionMode = new StrID_F(1260, 0, 1);
        }
        /// <summary>
        /// Text 1261 is the dark-defect choice in DetectionMode.
        /// </summary>
        public static class Dark_Defects {
            /// <summary>''Dark Defects''</summary>
            public static readonly StrID_F DetectionMode = new StrID_F(1261, 0, 1);
        }
        /// <summary>
        /// Text 1262 covers both light and dark defects in DetectionMode.
        /// </summary>
        public static class Light_and_Dark_Defects {
            /// <summary>''Light and Dark Defects''</summary>
            public static readonly StrID_F DetectionMode = new StrID_F(1262, 0, 1);
        }
        /// <summary>
        /// Text 1263 is the light-feature choice in DetectionMode.
        /// </summary>
        public static class Light_Feature {
            /// <summary>''Light Feature''</summary>
            public static readonly StrID_F DetectionMode = new StrID_F(1263, 0, 1);
        }
        /// <summary>
        /// Text 1264 is the dark-feature choice in DetectionMode.
        /// </summary>
        public static class Dark_Feature {
            /// <summary>''Dark Feature''</summary>
            public static readonly StrID_F DetectionMode = new StrID_F(1264, 0, 1);
        }
        /// <summary>
        /// Texts 1265 to 1268 are the four ring border combinations in the Ring context.
        /// </summary>
        public static class Borders_Both_Dark {
            /// <summary>''Borders Both Dark''</summary>
            public static readonly StrID_F Ring = new StrID_F(1265, 0, 1);
        }
        /// <summary>
        /// Text 1266 is for rings with both borders light.
        /// </summary>
        public static class Borders_Both_Light {
            /// <summary>''Borders Both Light''</summary>
            public static readonly StrID_F Ring = new StrID_F(1266, 0, 1);
        }
        /// <summary>
        /// Text 1267 is for rings with a dark inner and light outer border.
        /// </summary>
        public static class Borders_Dark_Inner_Light_Outer {
            /// <summary>''Borders Dark Inner Light Outer''</summary>
            public static readonly StrID_F Ring = new StrID_F(1267, 0, 1);
        }
        /// <summary>
        /// Text 1268 is for rings with a light inner and dark outer border.
        /// </summary>
        public static class Borders_Light_Inner_Dark_Outer {
            /// <summary>''Borders Light Inner Dark Outer''</summary>
            public static readonly StrID_F Ring = new StrID_F(1268, 0, 1);
        }
        /// <summary>
        /// Dark shares text 1269 between Color (context 1) and Contrast (context 2).
        /// </summary>
        public static class Dark {
            /// <summary>''Dark''</summary>
            public static readonly StrID_F Color = new StrID_F(1269, 0, 1);
            /// <summary>''Dark''</summary>
            public static readonly StrID_F Contrast = new StrID_F(1269, 0, 2);
        }
        /// <summary>
        /// Texts 1270 to 1293 are the single and paired hue names, in hue order. Each uses the
        /// Color context 1.
        /// </summary>
        public static class Red {
            /// <summary>''Red''</summary>
            public static readonly StrID_F Color = new StrID_F(1270, 0, 1);
        }
        /// <summary>
        /// Text 1271 keeps the underscore in its stored text.
        /// </summary>
        public static class Red_Orange {
            /// <summary>''Red_Orange''</summary>
            public static readonly StrID_F Color = new StrID_F(1271, 0, 1);
        }
        /// <summary>
        /// Text 1272 is a single hue name.
        /// </summary>
        public static class Orange {
            /// <summary>''Orange''</summary>
            public static readonly StrID_F Color = new StrID_F(1272, 0, 1);
        }
        /// <summary>
        /// Text 1273 is a paired hue name with an underscore in the text.
        /// </summary>
        public static class Orange_Yellow {
            /// <summary>''Orange_Yellow''</summary>
            public static readonly StrID_F Color = new StrID_F(1273, 0, 1);
        }
        /// <summary>
        /// Text 1274 is a single hue name.
        /// </summary>
        public static class Yellow {
            /// <summary>''Yellow''</summary>
            public static readonly StrID_F Color = new StrID_F(1274, 0, 1);
        }
        /// <summary>
        /// Text 1275 is a paired hue name.
        /// </summary>
        public static class Yellow_Chartreuse {
            /// <summary>''Yellow_Chartreuse''</summary>
            public static readonly StrID_F Color = new StrID_F(1275, 0, 1);
        }
        /// <summary>
        /// Text 1276 is a single hue name.
        /// </summary>
        public static class Chartreuse {
            /// <summary>''Chartreuse''</summary>
            public static readonly StrID_F Color = new StrID_F(1276, 0, 1);
        }
        /// <summary>
        /// Text 1277 is a paired hue name.
        /// </summary>
        public static class Chartreuse_Green {
            /// <summary>''Chartreuse_Green''</summary>
            public static readonly StrID_F Color = new StrID_F(1277, 0, 1);
        }
        /// <summary>
        /// Text 1278 is a single hue name.
        /// </summary>
        public static class Green {
            /// <summary>''Green''</summary>
            public static readonly StrID_F Color = new StrID_F(1278, 0, 1);
        }
        /// <summary>
        /// In the class name, _minus_ stands for the hyphen in "Spring-Green".
        /// </summary>
        public static class Green_Spring_minus_Green {
            /// <summary>''Green_Spring-Green''</summary>
            public static readonly StrID_F Color = new StrID_F(1279, 0, 1);
        }
        /// <summary>
        /// Text 1280 uses a hyphen in its stored text, written as _minus_ in the class name.
        /// </summary>
        public static class Spring_minus_Green {
            /// <summary>''Spring-Green''</summary>
            public static readonly StrID_F Color = new StrID_F(1280, 0, 1);
        }
        /// <summary>
        /// This one entry in the hue sequence uses Dflt with no context rather than Color.
        /// References to it use that field name.
        /// </summary>
        public static class Spring_minus_Green_Cyan {
            /// <summary>''Spring-Green_Cyan''</summary>
            public static readonly StrID_F Dflt = new StrID_F(1281, 0);
        }
        /// <summary>
        /// Text 1282 is a single hue name.
        /// </summary>
        public static class Cyan {
            /// <summary>''Cyan''</summary>
            public static readonly StrID_F Color = new StrID_F(1282, 0, 1);
        }
        /// <summary>
        /// Text 1283 is a paired hue name.
        /// </summary>
        public static class Cyan_Sky_minus_Blue {
            /// <summary>''Cyan_Sky-Blue''</summary>
            public static readonly StrID_F Color = new StrID_F(1283, 0, 1);
        }
        /// <summary>
        /// Text 1284 is a single hue name.
        /// </summary>
        public static class Sky_minus_Blue {
            /// <summary>''Sky-Blue''</summary>
            public static readonly StrID_F Color = new StrID_F(1284, 0, 1);
        }
        /// <summary>
        /// Text 1285 is a paired hue name.
        /// </summary>
        public static class Sky_minus_Blue_Blue {
            /// <summary>''Sky-Blue_Blue''</summary>
            public static readonly StrID_F Color = new StrID_F(1285, 0, 1);
        }
        /// <summary>
        /// Text 1286 is a single hue name.
        /// </summary>
        public static class Blue {
            /// <summary>''Blue''</summary>
            public static readonly StrID_F Color = new StrID_F(1286, 0, 1);
        }
        /// <summary>
        /// Text 1287 is a paired hue name.
        /// </summary>
        public static class Blue_Indigo {
            /// <summary>''Blue_Indigo''</summary>
            public static readonly StrID_F Color = new StrID_F(1287, 0, 1);
        }
        /// <summary>
        /// Text 1288 is a single hue name.
        /// </summary>
        public static class Indigo {
            /// <summary>''Indigo''</summary>
            public static readonly StrID_F Color = new StrID_F(1288, 0, 1);
        }
        /// <summary>
        /// Text 1289 is a paired hue name.
        /// </summary>
        public static class Indigo_Magenta {
            /// <summary>''Indigo_Magenta''</summary>
            public static readonly StrID_F Color = new StrID_F(1289, 0, 1);
        }
        /// <summary>
        /// Text 1290 is a single hue name.
        /// </summary>
        public static class Magenta {
            /// <summary>''Magenta''</summary>
            public static readonly StrID_F Color = new StrID_F(1290, 0, 1);
        }
        /// <summary>
        /// Text 1291 is a paired hue name.
        /// </summary>
        public static class Magenta_Rose {
            /// <summary>''Magenta_Rose''</summary>
            public static readonly StrID_F Color = new StrID_F(1291, 0, 1);
        }
        /// <summary>
        /// Text 1292 is a single hue name.
        /// </summary>
        public static class Rose {
            /// <summary>''Rose''</summary>
            public static readonly StrID_F Color = new StrID_F(1292, 0, 1);
        }
        /// <summary>
        /// Text 1293 is the last paired hue. It wraps back to red.
        /// </summary>
        public static class Rose_Red {
            /// <summary>''Rose_Red''</summary>
            public static readonly StrID_F Color = new StrID_F(1293, 0, 1);
        }
        /// <summary>
        /// Light mirrors Dark. Text 1294 is used as Color in context 1 and Contrast in context 2.
        /// </summary>
        public static class Light {
            /// <summary>''Light''</summary>
            public static readonly StrID_F Color = new StrID_F(1294, 0, 1);
            /// <summary>''Light''</summary>
            public static readonly StrID_F Contrast = new StrID_F(1294, 0, 2);
        }
        /// <summary>
        /// Text 1295 is a histogram type name. It has no context argument.
        /// </summary>
        public static class Classic_Extractor_Histogram {
            /// <summary>'Classic Extractor Histogram'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1295, 0);
        }
        /// <summary>
        /// Texts 1296 to 1307 are the three-hue spans in the Color context. The last, 1307, wraps
        /// back around to orange.
        /// </summary>
        public static class Red_Orange_Yellow {
            /// <summary>''Red_Orange_Yellow''</summary>
            public static readonly StrID_F Color = new StrID_F(1296, 0, 1);
        }
        /// <summary>
        /// Text 1297 is a three-hue span.
        /// </summary>
        public static class Orange_Yellow_Chartreuse {
            /// <summary>''Orange_Yellow_Chartreuse''</summary>
            public static readonly StrID_F Color = new StrID_F(1297, 0, 1);
        }
        /// <summary>
        /// Text 1298 is a three-hue span.
        /// </summary>
        public static class Yellow_Chartreuse_Green {
            /// <summary>''Yellow_Chartreuse_Green''</summary>
            public static readonly StrID_F Color = new StrID_F(1298, 0, 1);
        }
        /// <summary>
        /// Text 1299 is a three-hue span whose class name contains _minus_ for a hyphen.
        /// </summary>
        public static class Chartreuse_Green_Spring_minus_Green {
            /// <summary>''Chartreuse_Green_Spring-Green''</summary>
            public static readonly StrID_F Color = new StrID_F(1299, 0, 1);
        }
        /// <summary>
        /// Text 1300 is a three-hue span. It is a different ID from Green_Spring_minus_Green.
        /// </summary>
        public static class Green_Spring_minus_Green_Cyan {
            /// <summary>''Green_Spring-Green_Cyan''</summary>
            public static readonly StrID_F Color = new StrID_F(1300, 0, 1);
        }
        /// <summary>
        /// Text 1301 is a three-hue span.
        /// </summary>
        public static class Spring_minus_Green_Cyan_Sky_minus_Blue {
            /// <summary>''Spring-Green_Cyan_Sky-Blue''</summary>
            public static readonly StrID_F Color = new StrID_F(1301, 0, 1);
        }
        /// <summary>
        /// Text 1302 is a three-hue span.
        /// </summary>
        public static class Cyan_Sky_minus_Blue_Blue {
            /// <summary>''Cyan_Sky-Blue_Blue''</summary>
            public static readonly StrID_F Color = new StrID_F(1302, 0, 1);
        }
        /// <summary>
        /// Text 1303 is a three-hue span.
        /// </summary>
        public static class Sky_minus_Blue_Blue_Indigo {
            /// <summary>''Sky-Blue_Blue_Indigo''</summary>
            public static readonly StrID_F Color = new StrID_F(1303, 0, 1);
        }
        /// <summary>
        /// Text 1304 is a three-hue span.
        /// </summary>
        public static class Blue_Indigo_Magenta {
            /// <summary>''Blue_Indigo_Magenta''</summary>
            public static readonly StrID_F Color = new StrID_F(1304, 0, 1);
        }
        /// <summary>
        /// Text 1305 is a three-hue span.
        /// </summary>
        public static class Indigo_Magenta_Rose {
            /// <summary>''Indigo_Magenta_Rose''</summary>
            public static readonly StrID_F Color = new StrID_F(1305, 0, 1);
        }
        /// <summary>
        /// Text 1306 is a three-hue span.
        /// </summary>
        public static class Magenta_Rose_Red {
            /// <summary>''Magenta_Rose_Red''</summary>
            public static readonly StrID_F Color = new StrID_F(1306, 0, 1);
        }
        /// <summary>
        /// Text 1307 is the three-hue span that wraps around.
        /// </summary>
        public static class Rose_Red_Orange {
            /// <summary>''Rose_Red_Orange''</summary>
            public static readonly StrID_F Color = new StrID_F(1307, 0, 1);
        }
        /// <summary>
        /// Text 1308 is a histogram type name with no context.
        /// </summary>
        public static class New_RetroSpec_Color_Histogram {
            /// <summary>'New RetroSpec Color Histogram'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1308, 0);
        }
        /// <summary>
        /// Text 1309 is a histogram type name. _minus_ stands for the hyphen.
        /// </summary>
        public static class White_minus_Level_Histogram {
            /// <summary>'White-Level Histogram'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1309, 0);
        }
        /// <summary>
        /// Text 1310 is a DetectionMode choice.
        /// </summary>
        public static class Defect_Detect {
            /// <summary>''Defect Detect''</summary>
            public static readonly StrID_F DetectionMode = new StrID_F(1310, 0, 1);
        }
        /// <summary>
        /// Text 1311 is a DetectionMode choice.
        /// </summary>
        public static class Feature_Present {
            /// <summary>''Feature Present''</summary>
            public static readonly StrID_F DetectionMode = new StrID_F(1311, 0, 1);
        }
        /// <summary>
        /// Texts 1312 to 1314 are the scan direction choices. None has a context.
        /// </summary>
        public static class Scan_Radially_or_Y {
            /// <summary>'Scan Radially (or Y)'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1312, 0);
        }
        /// <summary>
        /// Text 1313 is a scan direction choice.
        /// </summary>
        public static class Scan_Circularly_or_X {
            /// <summary>'Scan Circularly (or X)'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1313, 0);
        }
        /// <summary>
        /// Text 1314 is a scan direction choice.
        /// </summary>
        public static class Scan_X_and_Y {
            /// <summary>'Scan X and Y'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1314, 0);
        }
        /// <summary>
        /// Text 1315 is a sampling mode name.
        /// </summary>
        public static class Integration_Sampling {
            /// <summary>'Integration Sampling'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1315, 0);
        }
        /// <summary>
        /// Text 1316 is a sampling mode name.
        /// </summary>
        public static class Concavity_Sampling {
            /// <summary>'Concavity Sampling'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1316, 0);
        }
        /// <summary>
        /// Text 1317 is in the Ring context. Its description is text 1318.
        /// </summary>
        public static class Total_Width {
            /// <summary>''Total Width''</summary>
            public static readonly StrID_F Ring = new StrID_F(1317, 0, 1);
        }
        /// <summary>''This is the sum of all widths above the threshold width.''</summary>
        public static class This_is_the_sum_of_all_widths_above_the_threshold_width_ {
            /// <summary>''This is the sum of all widths above the threshold width.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1318, 0);
        }
        /// <summary>
        /// Total Area declares both a Dflt field with no context argument and a Ring field with
        /// context 1, both on text 1319. The two constructor forms coexist on one ID.
        /// </summary>
        public static class Total_Area {
            /// <summary>''Total Area''</summary>
            public static readonly StrID_F Dflt = new StrID_F(1319, 0);
            /// <summary>''Total Area''</summary>
            public static readonly StrID_F Ring = new StrID_F(1319, 0, 1);
        }
        /// <summary>''This is the sum of all areas above the threshold area.''</summary>
        public static class This_is_the_sum_of_all_areas_above_the_threshold_area_ {
            /// <summary>''This is the sum of all areas above the threshold area.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1320, 0);
        }
        /// <summary>''Level {0}''</summary>
        public static class Level_R0 {
            /// <summary>''Level {0}''</summary>
            public static readonly StrID_F Dflt = new StrID_F(1321, 1);
        }
        /// <summary>
        /// Texts 1322 to 1326 share the FeatureSelection context name.
        /// </summary>
        public static class Highest_Contrast {
            /// <summary>''Highest Contrast''</summary>
            public static readonly StrID_F FeatureSelection = new StrID_F(1322, 0, 1);
        }
        /// <summary>
        /// Text 1323 is a FeatureSelection choice.
        /// </summary>
        public static class Widest {
            /// <summary>''Widest''</summary>
            public static readonly StrID_F FeatureSelection = new StrID_F(1323, 0, 1);
        }
        /// <summary>
        /// Text 1324 is a FeatureSelection choice.
        /// </summary>
        public static class Narrowest {
            /// <summary>''Narrowest''</summary>
            public static readonly StrID_F FeatureSelection = new StrID_F(1324, 0, 1);
        }
        /// <summary>
        /// Text 1325 is a FeatureSelection choice.
        /// </summary>
        public static class Inner_Most {
            /// <summary>''Inner Most''</summary>
            public static readonly StrID_F FeatureSelection = new StrID_F(1325, 0, 1);
        }
        /// <summary>
        /// Text 1326 is a FeatureSelection choice.
        /// </summary>
        public static class Outer_Most {
            /// <summary>''Outer Most''</summary>
            public static readonly StrID_F FeatureSelection = new StrID_F(1326, 0, 1);
        }
        /// <summary>
        /// Text 1327 is a Ring measurement name.
        /// </summary>
        public static class Inner_Diameter {
            /// <summary>''Inner Diameter''</summary>
            public static readonly StrID_F Ring = new StrID_F(1327, 0, 1);
        }
        /// <summary>
        /// Text 1328 is a Ring measurement name.
        /// </summary>
        public static class Outer_Diameter {
            /// <summary>''Outer Diameter''</summary>
            public static readonly StrID_F Ring = new StrID_F(1328, 0, 1);
        }
        /// <summary>
        /// Width reuses text ID 1329 with contexts 1 to 4 for Ring, ImageResolution, Rectangle and
        /// Product. Signal instead points to 6764 with context 1. Adding another context to 1329
        /// needs the next free number, 5, so it doesn't collide with an existing one.
        /// </summary>
        public static class Width {
            /// <summary>''Width''</summary>
            public static readonly StrID_F Ring = new StrID_F(1329, 0, 1);
            /// <summary>''Width''</summary>
            public static readonly StrID_F ImageResolution = new StrID_F(1329, 0, 2);
            /// <summary>''Width''</summary>
            public static readonly StrID_F Rectangle = new StrID_F(1329, 0, 3);
            /// <summary>''Width''</summary>
            public static readonly StrID_F Product = new StrID_F(1329, 0, 4);
            /// <summary>''Width''</summary>
            public static readonly StrID_F Signal = new StrID_F(6764, 0, 1);
        }
        /// <summary>''Min-Max''</summary>
        public static class Min_minus_Max {
            /// <summary>''Min-Max''</summary>
            public static readonly StrID_F Measurement = new StrID_F(1330, 0, 1);
        }
        /// <summary>
        /// Average has a Dflt field with no context and a Measurement field with context 1, both
        /// under text 1331.
        /// </summary>
        public static class Average {
            /// <summary>''Average''</summary>
            public static readonly StrID_F Dflt = new StrID_F(1331, 0);
            /// <summary>''Average''</summary>
            public static readonly StrID_F Measurement = new StrID_F(1331, 0, 1);
        }
        /// <summary>
        /// Text 1332 is in the Measurement context.
        /// </summary>
        public static class Range {
            /// <summary>''Range''</summary>
            public static readonly StrID_F Measurement = new StrID_F(1332, 0, 1);
        }
        /// <summary>
        /// Text 1333 is in the Measurement context.
        /// </summary>
        public static class Continuity {
            /// <summary>''Continuity''</summary>
            public static readonly StrID_F Measurement = new StrID_F(1333, 0, 1);
        }
        /// <summary>
        /// Texts 1334 to 1336 are in the Units context, separate from the "Use ... Calibration"
        /// texts 1242 to 1244.
        /// </summary>
        public static class Sensor_Calibration {
            /// <summary>'Sensor Calibration'</summary>
            public static readonly StrID_F Units = new StrID_F(1334, 0, 1);
        }
        /// <summary>
        /// Text 1335 is in the Units context.
        /// </summary>
        public static class Inspection_Calibration {
            /// <summary>'Inspection Calibration'</summary>
            public static readonly StrID_F Units = new StrID_F(1335, 0, 1);
        }
        /// <summary>
        /// Text 1336 is in the Units context.
        /// </summary>
        public static class Feature_Calibration {
            /// <summary>'Feature Calibration'</summary>
            public static readonly StrID_F Units = new StrID_F(1336, 0, 1);
        }
        /// <summary>
        /// Texts 1337 to 1340 are display toggles with no context.
        /// </summary>
        public static class Show_Correlation_Plot {
            /// <summary>'Show Correlation Plot'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1337, 0);
        }
        /// <summary>
        /// Text 1338 is a display toggle.
        /// </summary>
        public static class Show_Normalized_Pattern {
            /// <summary>'Show Normalized Pattern'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1338, 0);
        }
        /// <summary>
        /// Text 1339 is a display toggle.
        /// </summary>
        public static class Show_Pattern_Delta {
            /// <summary>'Show Pattern Delta'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1339, 0);
        }
        /// <summary>
        /// Text 1340 is a display toggle.
        /// </summary>
        public static class Show_Pattern {
            /// <summary>'Show Pattern'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1340, 0);
        }
        /// <summary>''Dark-to-Light''</summary>
        public static class Dark_minus_to_minus_Light {
            /// <summary>''Dark-to-Light''</summary>
            public static readonly StrID_F EdgeTransition = new StrID_F(1341, 0, 1);
        }
        /// <summary>
        /// Unlike its counterparts 1341 and 1343, which use EdgeTransition context 1, this text has
        /// only a Dflt field.
        /// </summary>
        public static class Light_minus_to_minus_Dark {
            /// <summary>'Light-to-Dark'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1342, 0);
        }
        /// <summary>
        /// Text 1343 is in the EdgeTransition context. Its description is text 1352.
        /// </summary>
        public static class Either {
            /// <summary>''Either''</summary>
            public static readonly StrID_F EdgeTransition = new StrID_F(1343, 0, 1);
        }
        /// <summary>'Look for edges using the most basic parameters.'</summary>
        public static class Look_for_edges_using_the_most_basic_parameters_ {
            /// <summary>'Look for edges using the most basic parameters.'</summary>
            public static readonly StrID_S Dflt = new StrID_S(1344, 0);
        }
        /// <summary>
        /// Text 1345 is an edge detection mode. Its description is text 1344, which comes just
        /// before it.
        /// </summary>
        public static class Simple_Edge_Detection {
            /// <summary>'Simple Edge Detection'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1345, 0);
        }
        /// <summary>'Look for edges using advanced parameters and techniques.'</summary>
        public static class Look_for_edges_using_advanced_parameters_and_techniques_ {
            /// <summary>'Look for edges using advanced parameters and techniques.'</summary>
            public static readonly StrID_S Dflt = new StrID_S(1346, 0);
        }
        /// <summary>
        /// Text 1347 is described by text 1346.
        /// </summary>
        public static class Advanced_Edge_Detection {
            /// <summary>'Advanced Edge Detection'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1347, 0);
        }
        /// <summary>''Look for edges using an adapting technique based on the image data.''</summary>
        public static class Look_for_edges_using_an_adapting_technique_based_on_the_image_data_ {
            /// <summary>''Look for edges using an adapting technique based on the image data.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1348, 0);
        }
        /// <summary>
        /// Text 1349 is described by text 1348.
        /// </summary>
        public static class Adapting_Edge_Detection {
            /// <summary>'Adapting Edge Detection'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1349, 0);
        }
        /// <summary>''Look for a dark-grayshade to light-grayshade transition. This is sometimes called edge-positive.''</summary>
        public static class Look_for_a_dark_grayshade_to_light_grayshade_transition_This_is_sometimes_called_edge_minus_positive_ {
            /// <summary>''Look for a dark-grayshade to light-grayshade transition. This is sometimes called edge-positive.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1350, 0);
        }
        /// <summary>''Look for a light-grayshade to dark-grayshade transition. This is sometimes called edge-negative.''</summary>
        public static class Look_for_a_light_grayshade_to_dark_grayshade_transition_This_is_sometimes_called_edge_minus_negative_ {
            /// <summary>''Look for a light-grayshade to dark-grayshade transition. This is sometimes called edge-negative.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1351, 0);
        }
        /// <summary>''Look for either a light-grayshade to dark-grayshade transition or the reverse.''</summary>
        public static class Look_for_either_a_light_grayshade_to_dark_grayshade_transition_or_the_reverse_ {
            /// <summary>''Look for either a light-grayshade to dark-grayshade transition or the reverse.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1352, 0);
        }
        /// <summary>'Look for edges using advanced parameters and techniques with a filling mechanism.'</summary>
        public static class Look_for_edges_using_advanced_parameters_and_techniques_with_a_filling_mechanism_ {
            /// <summary>'Look for edges using advanced parameters and techniques with a filling mechanism.'</summary>
            public static readonly StrID_S Dflt = new StrID_S(1353, 0);
        }
        /// <summary>
        /// Text 1354 is described by text 1353.
        /// </summary>
        public static class Advanced_Edge_Detection_with_Fill {
            /// <summary>'Advanced Edge Detection with Fill'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1354, 0);
        }
        /// <summary>
        /// Text 1355 is a region count choice.
        /// </summary>
        public static class One_Region {
            /// <summary>'One Region'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1355, 0);
        }
        /// <summary>
        /// Text 1356 is a region count choice.
        /// </summary>
        public static class Two_Regions {
            /// <summary>'Two Regions'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1356, 0);
        }
        /// <summary>
        /// Text 1357 is in the Direction context, together with texts 1358 to 1361.
        /// </summary>
        public static class Not_Selected {
            /// <summary>''Not Selected''</summary>
            public static readonly StrID_F Direction = new StrID_F(1357, 0, 1);
        }
        /// <summary>
        /// Left shares text 1358 between Direction (context 1) and Side (context 2).
        /// </summary>
        public static class Left {
            /// <summary>''Left''</summary>
            public static readonly StrID_F Direction = new StrID_F(1358, 0, 1);
            /// <summary>''Left''</summary>
            public static readonly StrID_F Side = new StrID_F(1358, 0, 2);
        }
        /// <summary>
        /// Right shares text 1359 between Direction (context 1) and Side (context 2), matching
        /// Left.
        /// </summary>
        public static class Right {
            /// <summary>''Right''</summary>
            public static readonly StrID_F Direction = new StrID_F(1359, 0, 1);
            /// <summary>''Right''</summary>
            public static readonly StrID_F Side = new StrID_F(1359, 0, 2);
        }
        /// <summary>
        /// Text 1360 is in the Direction context.
        /// </summary>
        public static class Up {
            /// <summary>''Up''</summary>
            public static readonly StrID_F Direction = new StrID_F(1360, 0, 1);
        }
        /// <summary>
        /// Text 1361 is in the Direction context.
        /// </summary>
        public static class Down {
            /// <summary>''Down''</summary>
            public static readonly StrID_F Direction = new StrID_F(1361, 0, 1);
        }
        /// <summary>
        /// Text 1362 is in the FillHeight context.
        /// </summary>
        public static class Top_Only {
            /// <summary>''Top Only''</summary>
            public static readonly StrID_F FillHeight = new StrID_F(1362, 0, 1);
        }
        /// <summary>
        /// Text 1363 is in the FillHeight context.
        /// </summary>
        public static class Top_and_Bottom {
            /// <summary>''Top and Bottom''</summary>
            public static readonly StrID_F FillHeight = new StrID_F(1363, 0, 1);
        }
        /// <summary>
        /// Only this orientation text uses the BottleOrientation context. Texts 1365 to 1367 use
        /// Dflt.
        /// </summary>
        public static class Closure_on_Left {
            /// <summary>''Closure on Left''</summary>
            public static readonly StrID_F BottleOrientation = new StrID_F(1364, 0, 1);
        }
        /// <summary>
        /// Text 1365 has Dflt only.
        /// </summary>
        public static class Closure_on_Right {
            /// <summary>'Closure on Right'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1365, 0);
        }
        /// <summary>
        /// Text 1366 has Dflt only.
        /// </summary>
        public static class Closure_on_Top {
            /// <summary>'Closure on Top'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1366, 0);
        }
        /// <summary>
        /// Text 1367 has Dflt only.
        /// </summary>
        public static class Closure_on_Bottom {
            /// <summary>'Closure on Bottom'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1367, 0);
        }
        /// <summary>
        /// Text 1368 is a region label.
        /// </summary>
        public static class Region_1 {
            /// <summary>'Region 1'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1368, 0);
        }
        /// <summary>
        /// Text 1369 is a region label.
        /// </summary>
        public static class Region_2 {
            /// <summary>'Region 2'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1369, 0);
        }
        /// <summary>
        /// Text 1370 uses the VectorDirection context, while its reverse, 1371, uses Dflt.
        /// </summary>
        public static class Inside_to_Outside {
            /// <summary>''Inside to Outside''</summary>
            public static readonly StrID_F VectorDirection = new StrID_F(1370, 0, 1);
        }
        /// <summary>
        /// Text 1371 has Dflt only.
        /// </summary>
        public static class Outside_to_Inside {
            /// <summary>'Outside to Inside'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1371, 0);
        }
        /// <summary>
        /// Texts 1372 to 1375 are the clipping choices.
        /// </summary>
        public static class Clipping_Disabled {
            /// <summary>'Clipping Disabled'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1372, 0);
        }
        /// <summary>
        /// Text 1373 is a clipping choice.
        /// </summary>
        public static class Clip_Black_Level {
            /// <summary>'Clip Black Level'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1373, 0);
        }
        /// <summary>
        /// Text 1374 is a clipping choice.
        /// </summary>
        public static class Clip_White_Level {
            /// <summary>'Clip White Level'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1374, 0);
        }
        /// <summary>
        /// Text 1375 is a clipping choice.
        /// </summary>
        public static class Clip_Black_and_White_Levels {
            /// <summary>'Clip Black and White Levels'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1375, 0);
        }
        /// <summary>
        /// The lowercase class name matches the singular unit text and is distinct from
        /// Millimeters.
        /// </summary>
        public static class millimeter {
            /// <summary>'millimeter'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1376, 0);
        }
        /// <summary>
        /// Text 1377 is the singular unit name.
        /// </summary>
        public static class inch {
            /// <summary>'inch'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1377, 0);
        }
        /// <summary>
        /// Only this singular unit uses a context, Unit 1. The others use Dflt.
        /// </summary>
        public static class pixel {
            /// <summary>''pixel''</summary>
            public static readonly StrID_F Unit = new StrID_F(1378, 0, 1);
        }
        /// <summary>
        /// Text 1379 is the singular custom unit label.
        /// </summary>
        public static class Custom_unit {
            /// <summary>'Custom unit'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1379, 0);
        }
        /// <summary>
        /// Inner shares text 1380 between ContrastBalancing (context 1) and Diameter (context 2).
        /// </summary>
        public static class Inner {
            /// <summary>''Inner''</summary>
            public static readonly StrID_F ContrastBalancing = new StrID_F(1380, 0, 1);
            /// <summary>''Inner''</summary>
            public static readonly StrID_F Diameter = new StrID_F(1380, 0, 2);
        }
        /// <summary>
        /// Outer shares text 1381 between ContrastBalancing (context 1) and Diameter (context 2),
        /// matching Inner.
        /// </summary>
        public static class Outer {
            /// <summary>''Outer''</summary>
            public static readonly StrID_F ContrastBalancing = new StrID_F(1381, 0, 1);
            /// <summary>''Outer''</summary>
            public static readonly StrID_F Diameter = new StrID_F(1381, 0, 2);
        }
        /// <summary>
        /// Texts 1382 to 1384 share the DistanceMeasureComponent context.
        /// </summary>
        public static class Perpendicular_to_Orientation {
            /// <summary>''Perpendicular to Orientation''</summary>
            public static readonly StrID_F DistanceMeasureComponent = new StrID_F(1382, 0, 1);
        }
        /// <summary>
        /// Text 1383 is in DistanceMeasureComponent.
        /// </summary>
        public static class Parallel_to_Orientation {
            /// <summary>''Parallel to Orientation''</summary>
            public static readonly StrID_F DistanceMeasureComponent = new StrID_F(1383, 0, 1);
        }
        /// <summary>
        /// Text 1384 is in DistanceMeasureComponent.
        /// </summary>
        public static class Point_to_Point {
            /// <summary>''Point to Point''</summary>
            public static readonly StrID_F DistanceMeasureComponent = new StrID_F(1384, 0, 1);
        }
        /// <summary>
        /// Text 1385 is in the ArcSegments context. Its description is text 1394.
        /// </summary>
        public static class No_Alignment {
            /// <summary>''No Alignment''</summary>
            public static readonly StrID_F ArcSegments = new StrID_F(1385, 0, 1);
        }
        /// <summary>
        /// Text 1386 is in the FinishRegistration context.
        /// </summary>
        public static class Corner_1 {
            /// <summary>''Corner 1''</summary>
            public static readonly StrID_F FinishRegistration = new StrID_F(1386, 0, 1);
        }
        /// <summary>
        /// Text 1387 is in the FinishRegistration context.
        /// </summary>
        public static class Corner_2 {
            /// <summary>''Corner 2''</summary>
            public static readonly StrID_F FinishRegistration = new StrID_F(1387, 0, 1);
        }
        /// <summary>
        /// Texts 1388 to 1390 are position choices.
        /// </summary>
        public static class Minimum_Position {
            /// <summary>'Minimum Position'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1388, 0);
        }
        /// <summary>
        /// Text 1389 is a position choice.
        /// </summary>
        public static class Maximum_Position {
            /// <summary>'Maximum Position'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1389, 0);
        }
        /// <summary>
        /// Text 1390 is a position choice.
        /// </summary>
        public static class Average_Position {
            /// <summary>'Average Position'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1390, 0);
        }
        /// <summary>
        /// Text 1391 has Dflt only, while the corners use the FinishRegistration context.
        /// </summary>
        public static class Finish_Registration {
            /// <summary>'Finish Registration'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1391, 0);
        }
        /// <summary>
        /// Text 1392 is in ArcSegments. Its description is text 1393.
        /// </summary>
        public static class Align_to_midpoint {
            /// <summary>''Align to midpoint''</summary>
            public static readonly StrID_F ArcSegments = new StrID_F(1392, 0, 1);
        }
        /// <summary>''The segments should align with the midpoint.''</summary>
        public static class The_segments_should_align_with_the_midpoint_ {
            /// <summary>''The segments should align with the midpoint.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1393, 0);
        }
        /// <summary>''Do not align the segments.''</summary>
        public static class Do_not_align_the_segments_ {
            /// <summary>''Do not align the segments.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1394, 0);
        }
        /// <summary>
        /// Text 1395 is in ArcSegments. Its description is text 1396.
        /// </summary>
        public static class Align_to_boundary {
            /// <summary>''Align to boundary''</summary>
            public static readonly StrID_F ArcSegments = new StrID_F(1395, 0, 1);
        }
        /// <summary>''The segments are aligned to the segment boundary.''</summary>
        public static class The_segments_are_aligned_to_the_segment_boundary_ {
            /// <summary>''The segments are aligned to the segment boundary.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1396, 0);
        }
        /// <summary>
        /// Text 1397 is a registration usage choice.
        /// </summary>
        public static class Use_Center_Location {
            /// <summary>'Use Center Location'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1397, 0);
        }
        /// <summary>
        /// Text 1398 is a registration usage choice.
        /// </summary>
        public static class Use_Orientation_Only {
            /// <summary>'Use Orientation Only'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1398, 0);
        }
        /// <summary>
        /// Text 1399 is in the Processing context. Its description is text 1400.
        /// </summary>
        public static class Common_Setup {
            /// <summary>''Common Setup''</summary>
            public static readonly StrID_F Processing = new StrID_F(1399, 0, 1);
        }
        /// <summary>''Use a common setup for locating features in each region.''</summary>
        public static class Use_a_common_setup_for_locating_features_in_each_region_ {
            /// <summary>''Use a common setup for locating features in each region.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1400, 0);
        }
        /// <summary>
        /// Text 1401 is in Processing. Its description is text 1402.
        /// </summary>
        public static class Individual_Setup {
            /// <summary>''Individual Setup''</summary>
            public static readonly StrID_F Processing = new StrID_F(1401, 0, 1);
        }
        /// <summary>''Use individual setup for locating features in each region.''</summary>
        public static class Use_individual_setup_for_locating_features_in_each_region_ {
            /// <summary>''Use individual setup for locating features in each region.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1402, 0);
        }
        /// <summary>
        /// Text 1403 is in Direction. Its description is text 1404.
        /// </summary>
        public static class Increasing_Spacing {
            /// <summary>''Increasing Spacing''</summary>
            public static readonly StrID_F Direction = new StrID_F(1403, 0, 1);
        }
        /// <summary>''This is the direction of the search, e.g., top to bottom.''</summary>
        public static class This_is_the_direction_of_the_search_eg_top_to_bottom_ {
            /// <summary>''This is the direction of the search, e.g., top to bottom.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1404, 0);
        }
        /// <summary>
        /// Text 1405 is in Direction. Its description is text 1406.
        /// </summary>
        public static class Decreasing_Spacing {
            /// <summary>''Decreasing Spacing''</summary>
            public static readonly StrID_F Direction = new StrID_F(1405, 0, 1);
        }
        /// <summary>''This is the direction of the search, e.g., bottom to top.''</summary>
        public static class This_is_the_direction_of_the_search_eg_bottom_to_top_ {
            /// <summary>''This is the direction of the search, e.g., bottom to top.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1406, 0);
        }
        /// <summary>
        /// Text 1407 is in Direction, while Outwards uses Dflt.
        /// </summary>
        public static class Inwards {
            /// <summary>''Inwards''</summary>
            public static readonly StrID_F Direction = new StrID_F(1407, 0, 1);
        }
        /// <summary>
        /// Text 1408 has Dflt only.
        /// </summary>
        public static class Outwards {
            /// <summary>'Outwards'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1408, 0);
        }
        /// <summary>''The search vector will be read from the outside towards the inside.''</summary>
        public static class The_search_vector_will_be_read_from_the_outside_towards_the_inside_ {
            /// <summary>''The search vector will be read from the outside towards the inside.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1409, 0);
        }
        /// <summary>
        /// Text 1410 is a feature usage choice.
        /// </summary>
        public static class Use_All_Features {
            /// <summary>'Use All Features'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1410, 0);
        }
        /// <summary>
        /// Text 1411 is a feature usage choice.
        /// </summary>
        public static class Use_Largest_Feature {
            /// <summary>'Use Largest Feature'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1411, 0);
        }
        /// <summary>
        /// Text 1412 is in AdaptingMode. Its description is text 1413.
        /// </summary>
        public static class Adapting_Region {
            /// <summary>''Adapting Region''</summary>
            public static readonly StrID_F AdaptingMode = new StrID_F(1412, 0, 1);
        }
        /// <summary>''The region is created from the results of the registration.''</summary>
        public static class The_region_is_created_from_the_results_of_the_registration_ {
            /// <summary>''The region is created from the results of the registration.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1413, 0);
        }
        /// <summary>''The region is learned from the registration and then used for every part. The region can be manually edited to improve performance.''</summary>
        public static class The_region_is_learned_from_the_registration_and_then_used_for_every_part_The_region_can_be_manually_edited_ {
            /// <summary>
            /// The class name is split across two nested classes, so the accessor path is the outer
            /// class, then to_improve_performance_, then Dflt. Merging or renaming either level
            /// changes every reference to text 1414.
            /// </summary>
            public static class to_improve_performance_ {
                /// <summary>''The region is learned from the registration and then used for every part. The region can be manually edited to improve performance.''</summary>
                public static readonly StrID_S Dflt = new StrID_S(1414, 0);
            }
        }
        /// <summary>
        /// Text 1415 is in AdaptingMode.
        /// </summary>
        public static class Fixed_Region {
            /// <summary>''Fixed Region''</summary>
            public static readonly StrID_F AdaptingMode = new StrID_F(1415, 0, 1);
        }
        /// <summary>
        /// Text 1416 is described by text 1417.
        /// </summary>
        public static class Fit_to_Circle {
            /// <summary>'Fit to Circle'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1416, 0);
        }
        /// <summary>''Fit the registration points to a circle.''</summary>
        public static class Fit_the_registration_points_to_a_circle_ {
            /// <summary>''Fit the registration points to a circle.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1417, 0);
        }
        /// <summary>''Create a polygon region from the registration results.''</summary>
        public static class Create_a_polygon_region_from_the_registration_results_ {
            /// <summary>''Create a polygon region from the registration results.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1418, 0);
        }
        /// <summary>''Create a unique ribbon style region that has a uniform width around the given points.''</summary>
        public static class Create_a_unique_ribbon_style_region_that_has_a_uniform_width_around_the_given_points_ {
            /// <summary>''Create a unique ribbon style region that has a uniform width around the given points.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1419, 0);
        }
        /// <summary>''Create a unique ribbon style region that has a uniform width around the given points, with the ends connecting to form a loop.''</summary>
        public static class Create_a_unique_ribbon_style_region_that_has_a_uniform_width_around_the_given_points_with_the_ends_connecting_ {
            /// <summary>
            /// The full text is reached through this nested class, ending in to_form_a_loop_.Dflt
            /// for text 1420. Both class names together form the identifier, so neither can be
            /// renamed alone.
            /// </summary>
            public static class to_form_a_loop_ {
                /// <summary>''Create a unique ribbon style region that has a uniform width around the given points, with the ends connecting to form a loop.''</summary>
                public static readonly StrID_S Dflt = new StrID_S(1420, 0);
            }
        }
        /// <summary>
        /// Text 1421 is described by text 1422.
        /// </summary>
        public static class Custom_2_Sided_Polygon {
            /// <summary>'Custom 2-Sided Polygon'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1421, 0);
        }
        /// <summary>''Create a unique polygon based on two sets of edge points.''</summary>
        public static class Create_a_unique_polygon_based_on_two_sets_of_edge_points_ {
            /// <summary>''Create a unique polygon based on two sets of edge points.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1422, 0);
        }
        /// <summary>
        /// Text 1423 is described by text 1424.
        /// </summary>
        public static class No_Correction {
            /// <summary>'No Correction'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1423, 0);
        }
        /// <summary>''Do not attempt to correct the results of the registration.''</summary>
        public static class Do_not_attempt_to_correct_the_results_of_the_registration_ {
            /// <summary>''Do not attempt to correct the results of the registration.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1424, 0);
        }
        /// <summary>
        /// Text 1425 is in the Filter context. Its description is text 1426.
        /// </summary>
        public static class Simple_Smoothing {
            /// <summary>''Simple Smoothing''</summary>
            public static readonly StrID_F Filter = new StrID_F(1425, 0, 1);
        }
        /// <summary>''Apply a simple smoothing filter to the results of the registration.''</summary>
        public static class Apply_a_simple_smoothing_filter_to_the_results_of_the_registration_ {
            /// <summary>''Apply a simple smoothing filter to the results of the registration.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1426, 0);
        }
        /// <summary>
        /// Text 1427 is described by text 1428.
        /// </summary>
        public static class Circular_Smoothing {
            /// <summary>'Circular Smoothing'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1427, 0);
        }
        /// <summary>''Apply a simple smoothing filter to a circular feature for best results.''</summary>
        public static class Apply_a_simple_smoothing_filter_to_a_circular_feature_for_best_results_ {
            /// <summary>''Apply a simple smoothing filter to a circular feature for best results.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1428, 0);
        }
        /// <summary>
        /// Text 1429 is described by text 1430.
        /// </summary>
        public static class Dual_Edge_Correction {
            /// <summary>'Dual Edge Correction'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1429, 0);
        }
        /// <summary>''Correct missing and bad points in the two sets of edge locations.''</summary>
        public static class Correct_missing_and_bad_points_in_the_two_sets_of_edge_locations_ {
            /// <summary>''Correct missing and bad points in the two sets of edge locations.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1430, 0);
        }
        /// <summary>
        /// Text 1431 is described by text 1432.
        /// </summary>
        public static class Bad_Point_Removal {
            /// <summary>'Bad Point Removal'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1431, 0);
        }
        /// <summary>''Remove any bad points from the input data points.''</summary>
        public static class Remove_any_bad_points_from_the_input_data_points_ {
            /// <summary>''Remove any bad points from the input data points.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1432, 0);
        }
        /// <summary>
        /// Text 1433 is described by text 1434.
        /// </summary>
        public static class Independent_Movement {
            /// <summary>'Independent Movement'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1433, 0);
        }
        /// <summary>''Allow each region to move independently.''</summary>
        public static class Allow_each_region_to_move_independently_ {
            /// <summary>''Allow each region to move independently.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1434, 0);
        }
        /// <summary>
        /// Text 1435 is described by text 1436.
        /// </summary>
        public static class Lock_Vertically {
            /// <summary>'Lock Vertically'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1435, 0);
        }
        /// <summary>''Make each region move vertically the same amount in the same direction.''</summary>
        public static class Make_each_region_move_vertically_the_same_amount_in_the_same_direction_ {
            /// <summary>''Make each region move vertically the same amount in the same direction.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1436, 0);
        }
        /// <summary>
        /// Text 1437 is described by text 1438.
        /// </summary>
        public static class Mirror_Vertically {
            /// <summary>'Mirror Vertically'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1437, 0);
        }
        /// <summary>''Make each region move vertically the same amount but in opposite directions.''</summary>
        public static class Make_each_region_move_vertically_the_same_amount_but_in_opposite_directions_ {
            /// <summary>''Make each region move vertically the same amount but in opposite directions.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1438, 0);
        }
        /// <summary>
        /// Text 1439 is described by text 1440.
        /// </summary>
        public static class Lock_Horizontally {
            /// <summary>'Lock Horizontally'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1439, 0);
        }
        /// <summary>''Make each region move horizontally the same amount in the same direction.''</summary>
        public static class Make_each_region_move_horizontally_the_same_amount_in_the_same_direction_ {
            /// <summary>''Make each region move horizontally the same amount in the same direction.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1440, 0);
        }
        /// <summary>
        /// Text 1441 is described by text 1442.
        /// </summary>
        public static class Mirror_Horizontally {
            /// <summary>'Mirror Horizontally'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1441, 0);
        }
        /// <summary>''Make each region move horizontally the same amount but in opposite directions.''</summary>
        public static class Make_each_region_move_horizontally_the_same_amount_but_in_opposite_directions_ {
            /// <summary>''Make each region move horizontally the same amount but in opposite directions.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1442, 0);
        }
        /// <summary>
        /// Text 1443 is described by text 1444.
        /// </summary>
        public static class Independent_Sizing {
            /// <summary>'Independent Sizing'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1443, 0);
        }
        /// <summary>''Allow each region to sized independently.''</summary>
        public static class Allow_each_region_to_sized_independently_ {
            /// <summary>''Allow each region to sized independently.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1444, 0);
        }
        /// <summary>
        /// Text 1445 is described by text 1446.
        /// </summary>
        public static class Locked_Sizing {
            /// <summary>'Locked Sizing'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1445, 0);
        }
        /// <summary>''Make each region size change in the same direction.''</summary>
        public static class Make_each_region_size_change_in_the_same_direction_ {
            /// <summary>''Make each region size change in the same direction.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1446, 0);
        }
        /// <summary>
        /// Text 1447 is not followed by its own description. The opposite-direction sizing text is
        /// 1449, and the polygon text 1448 sits between them.
        /// </summary>
        public static class Mirror_Sizing {
            /// <summary>'Mirror Sizing'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1447, 0);
        }
        /// <summary>''Create a polygon region.''</summary>
        public static class Create_a_polygon_region_ {
            /// <summary>''Create a polygon region.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1448, 0);
        }
        /// <summary>''Make each region size change in opposite directions.''</summary>
        public static class Make_each_region_size_change_in_opposite_directions_ {
            /// <summary>''Make each region size change in opposite directions.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1449, 0);
        }
        /// <summary>
        /// Text 1450 is described by text 1451.
        /// </summary>
        public static class Proportional_Scaling {
            /// <summary>'Proportional Scaling'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1450, 0);
        }
        /// <summary>''Keep the shape by scaling proportionally.''</summary>
        public static class Keep_the_shape_by_scaling_proportionally_ {
            /// <summary>''Keep the shape by scaling proportionally.''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1451, 0);
        }
        /// <summary>
        /// Text 1452 is described by text 1453. That text keeps a trailing space.
        /// </summary>
        public static class Distance_Offset {
            /// <summary>'Distance Offset'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1452, 0);
        }
        /// <summary>''Change the offset by a distance for better fit. ''</summary>
        public static class Change_the_offset_by_a_distance_for_better_fit_ {
            /// <summary>''Change the offset by a distance for better fit. ''</summary>
            public static readonly StrID_S Dflt = new StrID_S(1453, 0);
        }
        /// <summary>
        /// Texts 1454 to 1460 are sample counts that double at each step, from 16 up to 1024.
        /// </summary>
        public static class Use_16_samples_ {
            /// <summary>'Use 16 samples'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1454, 0);
        }
        /// <summary>
        /// Text 1455 is 32 samples, twice the previous count.
        /// </summary>
        public static class Use_32_samples_ {
            /// <summary>'Use 32 samples'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1455, 0);
        }
        /// <summary>
        /// Text 1456 is 64 samples.
        /// </summary>
        public static class Use_64_samples_ {
            /// <summary>'Use 64 samples'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1456, 0);
        }
        /// <summary>
        /// Text 1457 is 128 samples.
        /// </summary>
        public static class Use_128_samples_ {
            /// <summary>'Use 128 samples'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1457, 0);
        }
        /// <summary>
        /// Text 1458 is 256 samples.
        /// </summary>
        public static class Use_256_samples_ {
            /// <summary>'Use 256 samples'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1458, 0);
        }
        /// <summary>
        /// Text 1459 is 512 samples.
        /// </summary>
        public static class Use_512_samples_ {
            /// <summary>'Use 512 samples'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1459, 0);
        }
        /// <summary>
        /// Text 1460 is 1024 samples, the largest count.
        /// </summary>
        public static class Use_1024_samples_ {
            /// <summary>'Use 1024 samples'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1460, 0);
        }
        /// <summary>
        /// Text 1461 is level zero, which means no downsizing.
        /// </summary>
        public static class No_Downsizing {
            /// <summary>'No Downsizing'</summary>
            public static readonly StrID_F Dflt = new StrID_F(1461, 0);
        }
        /// <summary>
        /// Each level divides by a further factor of 4. Level 1 is 4 to 1, level 2 is 16 to 1 and
        /// level 3 is 64 to 1.
        /// </summary>
        public static class Level_1_4_to_1_ {
            /// <summary>''Level 1, 4 to 1''</summary>
            public static readonly StrID_F Downsize = new StrID_F(1462, 0, 1);
        }
        /// <summary>
        /// Level 2 is 4 × 4 = 16 to 1.
        /// </summary>
        public static class Level_2_16_to_1_ {
            /// <summary>''Level 2, 16 to 1''</summary>
            public static readonly StrID_F Downsize = new StrID_F(1463, 0, 1);
        }
        /// <summary>
        /// Level 3 is 4 × 4 × 4 = 64 to 1.
        /// </summary>
        public static class Level_3_64_to_1_ {
            /// <summary>''Level 3, 64 to 1''</summary>
            public static readonly StrID_F Downsize = new StrID_F(1464, 0, 1);
        }
    }
}
