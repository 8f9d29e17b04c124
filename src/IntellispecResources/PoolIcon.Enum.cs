/*
 * Binds each PoolIcon member to an image through one attribute: either a ResourceName string or
 * the DefaultResource marker. No member gives an explicit value except Undefined, so every number
 * comes from declaration order, counting up from zero. Many members carry the same string, and
 * many member names differ from their strings in case, size word or state suffix. The string, not
 * the member name, is the only link shown between a member and its image.
 */
namespace IntellispecResources {
	/// <summary>
	/// No base type is declared, so the members are int values. Casting any other int to PoolIcon
	/// still compiles, and gives a value with no member name and no attribute.
	/// </summary>
	public enum PoolIcon {
		/// <summary>
		/// Undefined is pinned to 0, so a PoolIcon field or array slot that was never assigned
		/// reads as Undefined. Every member after it takes its number from its position. Inserting,
		/// removing or reordering a member therefore changes the numeric value of every later
		/// member, and any value stored or passed as an integer would then name a different icon.
		/// </summary>
		[DefaultResource] Undefined = 0,
		/// <summary>
		/// None carries the same DefaultResource marker as Undefined rather than a ResourceName.
		/// Code that resolves images must treat both members alike and must not look for a resource
		/// literally named after either of them.
		/// </summary>
		[DefaultResource] None,
		/// <summary>
		/// IconNotFound is the only entry that points at the "Default" resource, which stands in
		/// for missing icons. Renaming or removing that resource leaves no image to fall back on.
		/// </summary>
		[ResourceName("Default")] IconNotFound,

		/// <summary>
		/// Counting from Undefined 0, None 1 and IconNotFound 2, Alarms is 3 and Algorithm is 4.
		/// Adding one member above Alarms would make Alarms 4.
		/// </summary>
		[ResourceName("Alarms")] Alarms,
		[ResourceName("Algorithm")] Algorithm,

		//Before/After "shifters"
		[ResourceName("ArrowLeftDelete")] ArrowLeftDelete_Unpressed,
		/// <summary>
		/// The unpressed string has no suffix, the pressed one adds "_pressed" and the disabled one
		/// adds "_grayed", not "_disabled". A string cannot be built from the member's state word
		/// by one rule.
		/// </summary>
		[ResourceName("ArrowLeftDelete_pressed")] ArrowLeftDelete_Pressed,
		[ResourceName("ArrowLeftDelete_grayed")] ArrowLeftDelete_Disabled,
		[ResourceName("ArrowRightDelete")] ArrowRightDelete_Unpressed,
		[ResourceName("ArrowRightDelete_pressed")] ArrowRightDelete_Pressed,
		[ResourceName("ArrowRightDelete_grayed")] ArrowRightDelete_Disabled,

		//Backup/Restore
		[ResourceName("BackupRestore_unpressed_48")] BackupRestore_unpressed_48,
		/// <summary>
		/// Both sizes list their three states in the same order: unpressed, pressed, disabled. Here
		/// each string is spelled exactly like its member.
		/// </summary>
		[ResourceName("BackupRestore_pressed_48")] BackupRestore_pressed_48,
		[ResourceName("BackupRestore_disabled_48")] BackupRestore_disabled_48,
		[ResourceName("BackupRestore_unpressed_64")] BackupRestore_unpressed_64,
		[ResourceName("BackupRestore_pressed_64")] BackupRestore_pressed_64,
		[ResourceName("BackupRestore_disabled_64")] BackupRestore_disabled_64,

		/// <summary>
		/// Camera's string matches its name. The coloured and grey camera images are separate
		/// members further down, with strings spelled differently.
		/// </summary>
		[ResourceName("Camera")] Camera,
		[ResourceName("Channel")] Channel,
		/// <summary>
		/// The checkbox strings use lowercase "checked" and "unchecked". Members further down carry
		/// the same strings under names that differ only in case or underscores.
		/// </summary>
		[ResourceName("Checkbox_checked")] Checkbox_Checked,
		[ResourceName("Checkbox_checked_disabled")] Checkbox_Checked_Disabled,
		[ResourceName("Checkbox_unchecked")] Checkbox_Unchecked,
		[ResourceName("Checkbox_unchecked_disabled")] Checkbox_Unchecked_Disabled,
		/// <summary>
		/// RadioButton_Checked_Disabled and RadioButton_Unchecked_Disabled carry the same strings
		/// as RadioButtonCheckedDisabled and RadioButtonUncheckedDisabled near the end of the enum.
		/// </summary>
		[ResourceName("RadioButton_checked")] RadioButton_Checked,
		[ResourceName("RadioButton_checked_disabled")] RadioButton_Checked_Disabled,
		[ResourceName("RadioButton_unchecked")] RadioButton_Unchecked,
		[ResourceName("RadioButton_unchecked_disabled")] RadioButton_Unchecked_Disabled,
		/// <summary>
		/// The member name differs from its resource name. Searching for "MachineCorrelation" among
		/// the image resources finds nothing; the image is "Correlation".
		/// </summary>
		[ResourceName("Correlation")] MachineCorrelation,
		/// <summary>
		/// Enhancements and Exit map one to one with no state variants, so only the unpressed look
		/// exists for them.
		/// </summary>
		[ResourceName("Enhancements")] Enhancements,
		[ResourceName("Exit")] Exit,

		//Go-to-Goods in two varieties + disabled
		[ResourceName("GoTop_small")] GoTop_Sm,
		/// <summary>
		/// The small members use the string word "small" while their member names say "Sm". The
		/// large members use "Lg" in both places.
		/// </summary>
		[ResourceName("GoTop_small_pressed")] GoTop_Sm_pressed,
		[ResourceName("GoTop_small_disabled")] GoTop_Sm_disabled,
		[ResourceName("GoTop_Lg")] GoTop_Lg,
		[ResourceName("GoTop_Lg_pressed")] GoTop_Lg_pressed,
		[ResourceName("GoTop_Lg_disabled")] GoTop_Lg_disabled,
		/// <summary>
		/// GoBottom repeats GoTop's pattern exactly: strings spelled "small" for the Sm members and
		/// "Lg" for the large ones, with pressed and disabled after each base.
		/// </summary>
		[ResourceName("GoBottom_small")] GoBottom_Sm,
		[ResourceName("GoBottom_small_pressed")] GoBottom_Sm_pressed,
		[ResourceName("GoBottom_small_disabled")] GoBottom_Sm_disabled,
		[ResourceName("GoBottom_Lg")] GoBottom_Lg,
		[ResourceName("GoBottom_Lg_pressed")] GoBottom_Lg_pressed,
		[ResourceName("GoBottom_Lg_disabled")] GoBottom_Lg_disabled,

		//Help menu
		[ResourceName("Help")] Help,
		/// <summary>
		/// Help and Help_circle are separate images from the HelpMenuIcon pairs and from the
		/// "_48Help" and "_60Help" families near the end.
		/// </summary>
		[ResourceName("Help_circle")] Help_circle,
		[ResourceName("Help_circle_pressed")] Help_circle_pressed,
		[ResourceName("Help_circle_disabled")] Help_circle_disabled,
		/// <summary>
		/// The disabled member at 65 points at the same resource as this unpressed one. Both states
		/// draw an identical image, so any disabled look has to come from elsewhere or not at all.
		/// </summary>
		[ResourceName("_64x64_help")] HelpMenuIcon_64,
		/// <summary>
		/// "_64x64_help_pressed" is also carried by help_pressed near the end, so two members draw
		/// this image.
		/// </summary>
		[ResourceName("_64x64_help_pressed")] HelpMenuIcon_pressed_64,
		[ResourceName("_64x64_help")] HelpMenuIcon_disabled_64,
		/// <summary>
		/// As with the 64-pixel set, the disabled member at 68 reuses the unpressed "_48x48_help"
		/// image.
		/// </summary>
		[ResourceName("_48x48_help")] HelpMenuIcon_48,
		/// <summary>
		/// "_48x48_help_pressed" is also carried by help_pressed_1080.
		/// </summary>
		[ResourceName("_48x48_help_pressed")] HelpMenuIcon_pressed_48,
		[ResourceName("_48x48_help")] HelpMenuIcon_disabled_48,

		//Home button
		[ResourceName("Home")] Home,
		/// <summary>
		/// Home_SM and Home_SM_Pressed share their resources with HomeMenuIcon_48 and
		/// HomeMenuIcon_pressed_48. Replacing either image changes both members.
		/// </summary>
		[ResourceName("_48x48_home")] Home_SM,
		/// <summary>
		/// Home itself carries "Home", a string no other home member uses.
		/// </summary>
		[ResourceName("_48x48_home_pressed")] Home_SM_Pressed,
		/// <summary>
		/// The disabled members at 76 and 79 reuse the unpressed home images for their size.
		/// </summary>
		[ResourceName("_64x64_home")] HomeMenuIcon_64,
		/// <summary>
		/// "_64x64_home_pressed" is shared with home_pressed near the end. "_64x64_home" ends up on
		/// three members: HomeMenuIcon_64, HomeMenuIcon_disabled_64 and home.
		/// </summary>
		[ResourceName("_64x64_home_pressed")] HomeMenuIcon_pressed_64,
		[ResourceName("_64x64_home")] HomeMenuIcon_disabled_64,
		[ResourceName("_48x48_home")] HomeMenuIcon_48,
		[ResourceName("_48x48_home_pressed")] HomeMenuIcon_pressed_48,
		[ResourceName("_48x48_home")] HomeMenuIcon_disabled_48,

		//Language menu
		[ResourceName("_64x64_language")] LanguageMenuIcon_64,
		/// <summary>
		/// The language set copies the help and home layout: each disabled member carries its
		/// size's unpressed string. language and language_1080 near the end add a third member to
		/// each.
		/// </summary>
		[ResourceName("_64x64_language_pressed")] LanguageMenuIcon_pressed_64,
		[ResourceName("_64x64_language")] LanguageMenuIcon_disabled_64,
		[ResourceName("_48x48_language")] LanguageMenuIcon_48,
		[ResourceName("_48x48_language_pressed")] LanguageMenuIcon_pressed_48,
		[ResourceName("_48x48_language")] LanguageMenuIcon_disabled_48,

		/// <summary>
		/// Legend spells all three states out in the string, including "_unpressed", unlike groups
		/// whose base string has no suffix.
		/// </summary>
		[ResourceName("Legend_unpressed")] Legend_unpressed,
		[ResourceName("Legend_pressed")] Legend_pressed,
		[ResourceName("Legend_disabled")] Legend_disabled,

		//LEDs
		[ResourceName("LED_green_lit_64")] LED_green_lit_64,
		/// <summary>
		/// All six LED images are 64 size: a lit and an off image for green, red and yellow, with
		/// lit colours first.
		/// </summary>
		[ResourceName("LED_red_lit_64")] LED_red_lit_64,
		[ResourceName("LED_yellow_lit_64")] LED_yellow_lit_64,
		[ResourceName("LED_green_off_64")] LED_green_off_64,
		[ResourceName("LED_red_off_64")] LED_red_off_64,
		[ResourceName("LED_yellow_off_64")] LED_yellow_off_64,

		//(color-coded) Attention required
		[ResourceName("GenericWarning_Tiny")] Warning_Tiny,
		/// <summary>
		/// The member names drop the "Generic" prefix that all three strings start with.
		/// </summary>
		[ResourceName("GenericWarning_Tiny_pressed")] Warning_Tiny_pressed,
		[ResourceName("GenericWarning_Tiny_disabled")] Warning_Tiny_disabled,

		//Service Mode / Troubleshooting
		[ResourceName("Wrench_Lg")] Wrench_Lg,
		/// <summary>
		/// Wrench has no disabled image at either size, only the base and "_pressed".
		/// </summary>
		[ResourceName("Wrench_Lg_pressed")] Wrench_Lg_Pressed,
		[ResourceName("Wrench_Sm")] Wrench_Sm,
		[ResourceName("Wrench_Sm_pressed")] Wrench_Sm_Pressed,

		//Inspection Config
		[ResourceName("Inspections")] Inspections,
		/// <summary>
		/// InspectionCorrelation keeps its full name as its string. MachineCorrelation does not.
		/// </summary>
		[ResourceName("InspectionCorrelation")] InspectionCorrelation,

		//Keyboard page
		[ResourceName("Keyboard")] Keyboard,
		/// <summary>
		/// Keyboard_pressed and Keyboard_disabled share their strings with Keyboard_Pressed and
		/// Keyboard_Disabled near the end. Those pairs differ only in case, so C# treats them as
		/// distinct members with different values.
		/// </summary>
		[ResourceName("Keyboard_pressed")] Keyboard_pressed,
		[ResourceName("Keyboard_disabled")] Keyboard_disabled,
		[ResourceName("Keyboard_lit")] Keyboard_lit,
		[ResourceName("Keypad_Lg")] Keypad_Lg,
		/// <summary>
		/// Keypad_Lg has no lit state, unlike Keyboard just above.
		/// </summary>
		[ResourceName("Keypad_Lg_pressed")] Keypad_Lg_pressed,
		[ResourceName("Keypad_Lg_disabled")] Keypad_Lg_disabled,
		/// <summary>
		/// The Key_Square members resolve to the same three "Green_Square_*" resources as the
		/// Green_Square_* members at 223 and the TextButton_Square members at 392. One image
		/// therefore backs several members.
		/// </summary>
		[ResourceName("Green_Square_Unpressed")] Key_Square,
		[ResourceName("Green_Square_Pressed")] Key_Square_pressed,
		[ResourceName("Green_Square_Disabled")] Key_Square_disabled,

		[ResourceName("Lighting")] Lighting,
		/// <summary>
		/// Logical, LogIn and LogOut each map to a string equal to the member name.
		/// </summary>
		[ResourceName("Logical")] Logical,
		[ResourceName("LogIn")] LogIn,
		[ResourceName("LogOut")] LogOut,
		/// <summary>
		/// Lock resolves to the same "LogOut" resource as LogOut. Both members always show the same
		/// picture.
		/// </summary>
		[ResourceName("LogOut")] Lock,

		//Manage Regions screen
		[ResourceName("RetroSpec_DragLimits")] RetroSpec_DragLimits,
		/// <summary>
		/// Design_TreeView and its locked form carry different strings from TreeView further down.
		/// </summary>
		[ResourceName("Design_TreeView")] Design_TreeView,
		[ResourceName("Design_TreeView_Locked")] Design_TreeView_Locked,
		[ResourceName("ManageDisabled_Enabled")] ManageDisabled_Enabled,
		/// <summary>
		/// Each Manage member pairs the control's state word with the button's state word, so all
		/// four combinations carry their own strings.
		/// </summary>
		[ResourceName("ManageEnabled_Enabled")] ManageEnabled_Enabled,
		[ResourceName("ManageDisabled_Disabled")] ManageDisabled_Disabled,
		[ResourceName("ManageEnabled_Disabled")] ManageEnabled_Disabled,

		/// <summary>
		/// Next carries "NextArrow". Its partner Previous, with "PreviousArrow", is declared well
		/// below, after Selmerix.
		/// </summary>
		[ResourceName("NextArrow")] Next,
		[ResourceName("Orientation")] Orientation,

		//Page Left/Right & Go To Start/End
		[ResourceName("PageUp_small")] PgUp_Sm,
		/// <summary>
		/// The small strings are spelled "PageUp_small" while the large ones are "PgUp_Lg". The
		/// member names use "PgUp" for both.
		/// </summary>
		[ResourceName("PageUp_small_pressed")] PgUp_Sm_pressed,
		[ResourceName("PageUp_small_disabled")] PgUp_Sm_disabled,
		[ResourceName("PgUp_Lg")] PgUp_Lg,
		[ResourceName("PgUp_Lg_pressed")] PgUp_Lg_pressed,
		[ResourceName("PgUp_Lg_disabled")] PgUp_Lg_disabled,
		/// <summary>
		/// PgDown follows the same split, with "PageDown_small" for the small members and
		/// "PgDown_Lg" for the large ones.
		/// </summary>
		[ResourceName("PageDown_small")] PgDown_Sm,
		[ResourceName("PageDown_small_pressed")] PgDown_Sm_pressed,
		[ResourceName("PageDown_small_disabled")] PgDown_Sm_disabled,
		[ResourceName("PgDown_Lg")] PgDown_Lg,
		[ResourceName("PgDown_Lg_pressed")] PgDown_Lg_pressed,
		[ResourceName("PgDown_Lg_disabled")] PgDown_Lg_disabled,
		/// <summary>
		/// GoLeft and GoRight come only in the small size, and their strings keep "Sm" like the
		/// member names.
		/// </summary>
		[ResourceName("GoLeft_Sm")] GoLeft_Sm,
		[ResourceName("GoLeft_Sm_pressed")] GoLeft_Sm_pressed,
		[ResourceName("GoLeft_Sm_disabled")] GoLeft_Sm_disabled,
		[ResourceName("GoRight_Sm")] GoRight_Sm,
		[ResourceName("GoRight_Sm_pressed")] GoRight_Sm_pressed,
		[ResourceName("GoRight_Sm_disabled")] GoRight_Sm_disabled,

		/// <summary>
		/// Plus100 has only unpressed and pressed images, with no disabled one.
		/// </summary>
		[ResourceName("Plus100")] Plus100,
		[ResourceName("Plus100_pressed")] Plus100_pressed,

		[ResourceName("PartProgram")] PartProgram,
		[ResourceName("PartSelect")] PartSelect,
		[ResourceName("PartTracking")] PartTracking,

		/// <summary>
		/// Pencil is bound to "pencil_icon", not to its own name.
		/// </summary>
		[ResourceName("pencil_icon")] Pencil,
		[ResourceName("Power")] Power,
		/// <summary>
		/// The resource string must match the embedded image name exactly, including its trailing
		/// underscore.
		/// </summary>
		[ResourceName("Selmerix_logo_green_")] Selmerix,
		/// <summary>
		/// Previous pairs with Next, which is declared well above.
		/// </summary>
		[ResourceName("PreviousArrow")] Previous,
		[ResourceName("Regions")] Regions,
		[ResourceName("Registration")] Registration,
		/// <summary>
		/// The string is all lowercase "resize", while the member name is capitalised.
		/// </summary>
		[ResourceName("resize")] Resize,

		//Home Menu icons
		[ResourceName("RetroSpec")] RetroSpec,
		/// <summary>
		/// The member name differs from its resource "RetroSpec_R".
		/// </summary>
		[ResourceName("RetroSpec_R")] RetroSpec_NewVersion,

		//Manage Regions screen
		[ResourceName("RetroSpec_DragPartGroup")] RetroSpec_DragPartGroup,
		/// <summary>
		/// Each drag and slide member has a "_disabled" partner right after it.
		/// RetroSpec_DragLimits is declared earlier and has none.
		/// </summary>
		[ResourceName("RetroSpec_DragPartGroup_disabled")] RetroSpec_DragPartGroup_disabled,
		[ResourceName("RetroSpec_DragPartMultiple")] RetroSpec_DragPartMultiple,
		[ResourceName("RetroSpec_DragPartMultiple_disabled")] RetroSpec_DragPartMultiple_disabled,
		[ResourceName("RetroSpec_DragPartSingle")] RetroSpec_DragPartSingle,
		[ResourceName("RetroSpec_DragPartSingle_disabled")] RetroSpec_DragPartSingle_disabled,
		[ResourceName("RetroSpec_SlideLimits")] RetroSpec_SlideLimits,
		[ResourceName("RetroSpec_SlideLimits_disabled")] RetroSpec_SlideLimits_disabled,

		/// <summary>
		/// Mouse is bound to "s_mouse", so the member name alone does not lead to its string.
		/// </summary>
		[ResourceName("s_mouse")] Mouse,
		/// <summary>
		/// These resource strings are matched character for character. A member name that reads
		/// differently from its resource is still bound only to the string shown.
		/// </summary>
		[ResourceName("SensoColorCamera")] Camera_Color,
		[ResourceName("SensoGrayrCamera")] Camera_GrayScale,
		[ResourceName("SensorMass")] Sensor_Mass,
		[ResourceName("Servo")] Servo,
		/// <summary>
		/// ToolBox is bound to "SystemSettings", and TreeView to "TreeView".
		/// </summary>
		[ResourceName("SystemSettings")] ToolBox,
		[ResourceName("TreeView")] TreeView,

		/// <summary>
		/// Camera_Record carries "Video_Camera_record", whose wording differs from the member name.
		/// </summary>
		[ResourceName("Video_Camera_record")] Camera_Record,

		//small 64px circle with green check. pass button
		[ResourceName("Okay_SM")] Okay_small,
		/// <summary>
		/// The Okay strings put the state before the size, as in "OkayPressed_SM", while the member
		/// names put it last.
		/// </summary>
		[ResourceName("OkayPressed_SM")] Okay_Small_Pressed,
		[ResourceName("OkayDisabled_SM")] Okay_Small_Disabled,
		/// <summary>
		/// This raised-circle image has only an unpressed state listed. No pressed or disabled
		/// counterpart is defined.
		/// </summary>
		[ResourceName("smallsuccess")] Okay_GreenRaisedCircle_Unpressed,
		

		//64px circle with green check. pass button
		[ResourceName("Okay_LG")] Okay_Large,
		/// <summary>
		/// The large Okay set keeps the same state-before-size order in its strings, ending in
		/// "_LG".
		/// </summary>
		[ResourceName("OkayPressed_LG")] Okay_Large_Pressed,
		[ResourceName("OkayDisabled_LG")] Okay_Large_Disabled,


		//Green Background Square with green check. pass button
		[ResourceName("Apply_unpressed")]	Apply_unpressed,
		/// <summary>
		/// All three Apply strings are spelled exactly like their members, including lowercase
		/// states.
		/// </summary>
		[ResourceName("Apply_pressed")]		Apply_pressed,
		[ResourceName("Apply_disabled")]	Apply_disabled,

		/// <summary>
		/// These members share their resources with Key_Square at 124 and TextButton_Square at 392.
		/// Green_Square_Lit at 226 is also shared with TextButton_Square_Lit.
		/// </summary>
		[ResourceName("Green_Square_Pressed")]		Green_Square_Pressed,
		/// <summary>
		/// This group lists Pressed before Unpressed, so Green_Square_Unpressed is one higher than
		/// Green_Square_Pressed. Key_Square and TextButton_Square list unpressed first.
		/// </summary>
		[ResourceName("Green_Square_Unpressed")]	Green_Square_Unpressed,
		[ResourceName("Green_Square_Disabled")]		Green_Square_Disabled,
		[ResourceName("Green_Square_Lit")]			Green_Square_Lit,

		/// <summary>
		/// Green_RectBtn has only the small size, with its three states spelled identically in
		/// member and string.
		/// </summary>
		[ResourceName("Green_RectBtn_Small_Unpressed")]	Green_RectBtn_Small_Unpressed,
		[ResourceName("Green_RectBtn_Small_Pressed")]	Green_RectBtn_Small_Pressed,
		[ResourceName("Green_RectBtn_Small_Disabled")]	Green_RectBtn_Small_Disabled,

		//Miscellaneous squares and ovals
		[ResourceName("Blue_Square_Unpressed")]		Blue_Square_Unpressed,

		//Red Background Square with white X?? --previously "Cancel_unpressed"
		[ResourceName("Cancel_RedSquare_Unpressed")] Cancel_RedSquare_Unpressed,
		/// <summary>
		/// The red square strings and member names match and use capitalised state words.
		/// </summary>
		[ResourceName("Cancel_RedSquare_Pressed")] Cancel_RedSquare_Pressed,
		[ResourceName("Cancel_RedSquare_Disabled")] Cancel_RedSquare_Disabled,

		/// <summary>
		/// As with the green raised circle, only the unpressed red raised circle is listed.
		/// </summary>
		[ResourceName("smallfail")] Cancel_RedRaisedCircle_Unpressed,

		//Cancel_RedCircle_Unpressed series: 64px, red circle with X in it, cancel small normal
		[ResourceName("Cancel_SM")] Cancel_RedCircle_Unpressed,
		/// <summary>
		/// Members with no size suffix take the "_SM" strings. Only the "_LG" members further down
		/// take the large images.
		/// </summary>
		[ResourceName("CancelPressed_SM")] Cancel_RedCircle_Pressed,
		[ResourceName("CancelDisabled_SM")] Cancel_RedCircle_Disabled,

		//64px, red circle with X in it, cancel large normal
		[ResourceName("Cancel_LG")] Cancel_RedCircle_Unpressed_LG,
		/// <summary>
		/// As with Okay, the state comes before the size in each string, as in "CancelPressed_LG".
		/// </summary>
		[ResourceName("CancelPressed_LG")] Cancel_RedCircle_Pressed_LG,
		[ResourceName("CancelDisabled_LG")] Cancel_RedCircle_Disabled_LG,


		//Onscreen keyboard
		[ResourceName("enter_64")] Enter_HRect_Unpressed,
		/// <summary>
		/// The Enter images have only two states. Their strings are lowercase and end in "_64".
		/// </summary>
		[ResourceName("enter_pressed_64")] Enter_HRect_Pressed,

		/// <summary>
		/// "backspc_64" is a different string from "BackspaceKey_unpressed_64", so the two
		/// backspace families are separate images.
		/// </summary>
		[ResourceName("backspc_64")] Backspace_HRect_Green_Unpressed,
		[ResourceName("backspc_pressed_64")] Backspace_HRect_Green_Pressed,

		//Undo/Redo (circular arrows)
		[ResourceName("undo")] Undo_BlueRound_Unpressed,
		/// <summary>
		/// Undo and redo use "_disabled" for their third state, not "_grayed".
		/// </summary>
		[ResourceName("undo_pressed")] Undo_BlueRound_Pressed,
		[ResourceName("undo_disabled")] Undo_BlueRound_Disabled,

		[ResourceName("redo")] Redo_BlueRound_Unpressed,
		[ResourceName("redo_pressed")] Redo_BlueRound_Pressed,
		[ResourceName("redo_disabled")] Redo_BlueRound_Disabled,

		//Previous/Next
		[ResourceName("Back")]			Prev_HRect_Green_Arrow_Unpressed,
		/// <summary>
		/// The Prev members carry "Back" strings, and their disabled state uses "_grayed".
		/// </summary>
		[ResourceName("Back_pressed")]	Prev_HRect_Green_Arrow_Pressed,
		[ResourceName("Back_grayed")]	Prev_HRect_Green_Arrow_Disabled,

		/// <summary>
		/// The resource "Next" used here is a different image from "NextArrow", which is bound to
		/// the Next member at 143.
		/// </summary>
		[ResourceName("Next")]			Next_HRect_Green_Arrow_Unpressed,
		[ResourceName("Next_pressed")]	Next_HRect_Green_Arrow_Pressed,
		[ResourceName("Next_grayed")]	Next_HRect_Green_Arrow_Disabled,

		/// <summary>
		/// The fast variants insert "_Fast" before the state in the string, as in
		/// "Back_Fast_pressed".
		/// </summary>
		[ResourceName("Back_Fast")]			Prev_Fast_HRect_Green_Arrow_Unpressed,
		[ResourceName("Back_Fast_pressed")]	Prev_Fast_HRect_Green_Arrow_Pressed,
		[ResourceName("Back_Fast_grayed")]	Prev_Fast_HRect_Green_Arrow_Disabled,

		[ResourceName("Next_Fast")]			Next_Fast_HRect_Green_Arrow_Unpressed,
		[ResourceName("Next_Fast_pressed")]	Next_Fast_HRect_Green_Arrow_Pressed,
		[ResourceName("Next_Fast_grayed")]	Next_Fast_HRect_Green_Arrow_Disabled,

		//Slow/fast Rotate Clockwise/Counter in
		[ResourceName("cw")]				Rotate_CW_Slow_Unpressed,
		/// <summary>
		/// The older rotate strings are lowercase "cw" and "ccw", and their disabled state ends in
		/// "_grayed".
		/// </summary>
		[ResourceName("cw_pressed")]		Rotate_CW_Slow_Pressed,
		[ResourceName("cw_grayed")]			Rotate_CW_Slow_Disabled,

		[ResourceName("cw_fast")]			Rotate_CW_Fast_Unpressed,
		[ResourceName("cw_fast_pressed")]	Rotate_CW_Fast_Pressed,
		[ResourceName("cw_fast_grayed")]	Rotate_CW_Fast_Disabled,

		/// <summary>
		/// The counter-clockwise set mirrors the clockwise one: slow first, then fast, each with
		/// three states.
		/// </summary>
		[ResourceName("ccw")]				Rotate_CCW_Slow_Unpressed,
		[ResourceName("ccw_pressed")]		Rotate_CCW_Slow_Pressed,
		[ResourceName("ccw_grayed")]		Rotate_CCW_Slow_Disabled,

		[ResourceName("ccw_fast")]			Rotate_CCW_Fast_Unpressed,
		[ResourceName("ccw_fast_pressed")]	Rotate_CCW_Fast_Pressed,
		[ResourceName("ccw_fast_grayed")]	Rotate_CCW_Fast_Disabled,

		/// <summary>
		/// The V2 rotate buttons add a "_lit" state and use the "_disabled" suffix, unlike the
		/// older rotate set above.
		/// </summary>
		[ResourceName("RotateV2Lg_CCW")]			RotateV2Lg_CCW,
		[ResourceName("RotateV2Lg_CCW_pressed")]	RotateV2Lg_CCW_pressed,
		[ResourceName("RotateV2Lg_CCW_lit")]		RotateV2Lg_CCW_lit,
		[ResourceName("RotateV2Lg_CCW_disabled")]	RotateV2Lg_CCW_disabled,

		/// <summary>
		/// The clockwise V2 group keeps the same four-state order as the counter-clockwise one:
		/// base, pressed, lit, disabled.
		/// </summary>
		[ResourceName("RotateV2Lg_CW")]				RotateV2Lg_CW,
		[ResourceName("RotateV2Lg_CW_pressed")]		RotateV2Lg_CW_pressed,
		[ResourceName("RotateV2Lg_CW_lit")]			RotateV2Lg_CW_lit,
		[ResourceName("RotateV2Lg_CW_disabled")]	RotateV2Lg_CW_disabled,
		

		//Vertical arrow for spinner buttons
		[ResourceName("Up")]		Up_HRect_Green_Arrow_Unpressed,
		/// <summary>
		/// The spinner arrows have no suffix for unpressed and "_grayed" for disabled, like the
		/// Back and Next strings.
		/// </summary>
		[ResourceName("Up_pressed")]Up_HRect_Green_Arrow_Pressed,
		[ResourceName("Up_grayed")]	Up_HRect_Green_Arrow_Disabled,
		[ResourceName("Down")]		Down_HRect_Green_Arrow_Unpressed,
		[ResourceName("Down_pressed")]Down_HRect_Green_Arrow_Pressed,
		[ResourceName("Down_grayed")]	Down_HRect_Green_Arrow_Disabled,

		//Single/Continuous Snap
		[ResourceName("SingleSnap")]	SingleSnap_HRect_Green_Unpressed,
		/// <summary>
		/// The snap buttons have no disabled image, only unpressed and "_pressed".
		/// </summary>
		[ResourceName("SingleSnap_pressed")]	SingleSnap_HRect_Green_Pressed,
		[ResourceName("ContinuousSnap")]	ContinuousSnap_HRect_Green_Unpressed,
		[ResourceName("ContinuousSnap_pressed")]	ContinuousSnap_HRect_Green_Pressed,

		//Delete (trash can) icons (two sets, color or black-white)
		[ResourceName("TrashCan_empty")]				TrashCan_GreenSquare_Empty_Unpressed,
		/// <summary>
		/// The trash cans list their states in the order base, pressed, lit, disabled, so each
		/// state sits at a fixed offset from the first member of its group.
		/// </summary>
		[ResourceName("TrashCan_empty_pressed")]		TrashCan_GreenSquare_Empty_Pressed,
		[ResourceName("TrashCan_empty_lit")]			TrashCan_GreenSquare_Empty_Lit,
		[ResourceName("TrashCan_empty_disabled")]		TrashCan_GreenSquare_Empty_Disabled,

		[ResourceName("TrashCan_full")]					TrashCan_GreenSquare_Full_Unpressed,
		[ResourceName("TrashCan_full_pressed")]			TrashCan_GreenSquare_Full_Pressed,
		[ResourceName("TrashCan_full_lit")]				TrashCan_GreenSquare_Full_Lit,
		[ResourceName("TrashCan_full_disabled")]		TrashCan_GreenSquare_Full_Disabled,

		/// <summary>
		/// The stencil trash cans come only in black and gray, with no pressed or disabled forms.
		/// </summary>
		[ResourceName("TrashCanStencil_Black_empty")]	TrashCanStencil_Black_Empty,
		[ResourceName("TrashCanStencil_Gray_empty")]	TrashCanStencil_Gray_Empty,

		//Next signature white arrow bullet (for table row available)
		[ResourceName("RightArrowStencil_Black")] RightArrowStencil_Black,
		/// <summary>
		/// Right and left arrow stencils each come in black and gray, with right listed first.
		/// </summary>
		[ResourceName("RightArrowStencil_Gray")] RightArrowStencil_Gray,
		[ResourceName("LeftArrowStencil_Black")] LeftArrowStencil_Black,
		[ResourceName("LeftArrowStencil_Gray")] LeftArrowStencil_Gray,

		/// <summary>
		/// PushPinStencil has a single image with no colour or state variants.
		/// </summary>
		[ResourceName("PushPinStencil")] PushPinStencil,

		//Overview screen's Title Tab is a pentagon
		[ResourceName("Overview_TitleTab")]			Overview_TitleTab,

		//Statistics button has two size variants
		[ResourceName("StatisticsButton_Lg")]		StatisticsButton_Lg,
		/// <summary>
		/// The sizes are declared in the order Lg, XL, Sm, not by size, and each has only a pressed
		/// partner.
		/// </summary>
		[ResourceName("StatisticsButton_Lg_pressed")]StatisticsButton_Lg_pressed,
		[ResourceName("StatisticsButton_XL")]		StatisticsButton_XL,
		[ResourceName("StatisticsButton_XL_pressed")]StatisticsButton_XL_pressed,
		[ResourceName("StatisticsButton_Sm")]		StatisticsButton_Sm,
		[ResourceName("StatisticsButton_Sm_pressed")]StatisticsButton_Sm_pressed,

		//ScalarButton icons
		[ResourceName("ScalarButtonNoWarning_pass")]		ScalarButtonNoWarning_pass,
		/// <summary>
		/// The NoWarning set has pass and fail only. The WithWarning set adds "warn" between pass
		/// and fail.
		/// </summary>
		[ResourceName("ScalarButtonNoWarning_fail")]		ScalarButtonNoWarning_fail,
		[ResourceName("ScalarButtonWithWarning_pass")]		ScalarButtonWithWarning_pass,
		[ResourceName("ScalarButtonWithWarning_warn")]		ScalarButtonWithWarning_warn,
		[ResourceName("ScalarButtonWithWarning_fail")]		ScalarButtonWithWarning_fail,

		//Courtesy state for advanced directional arrows, e.g. in region overview
		[ResourceName("ScalarButtonArrow_green")]	ScalarButtonArrow_green,
		/// <summary>
		/// The arrow colours are listed green, yellow, red, each with its own string.
		/// </summary>
		[ResourceName("ScalarButtonArrow_yellow")]	ScalarButtonArrow_yellow,
		[ResourceName("ScalarButtonArrow_red")]		ScalarButtonArrow_red,

		//Save Group, aka Floppy
		[ResourceName("Save")]			Save_GreenSquare,
		/// <summary>
		/// Here the order is base, lit, disabled, pressed, unlike the trash cans. The disabled
		/// member is two above the base here but three above it there.
		/// </summary>
		[ResourceName("Save_lit")]		Save_GreenSquare_Lit,
		[ResourceName("Save_disabled")]	Save_GreenSquare_Disabled,
		[ResourceName("Save_pressed")]	Save_GreenSquare_Pressed,

		//Irregular-size TextButton_HRect_Green is usually 200x60, but implementation doesn't expect that
		[ResourceName("TextButton")]			TextButton_HRect_Green,
		/// <summary>
		/// The lit string here is "TextButton_Lit" with a capital L, while other groups spell it
		/// "_lit".
		/// </summary>
		[ResourceName("TextButton_pressed")]	TextButton_HRect_Green_Pressed,
		[ResourceName("TextButton_disabled")]	TextButton_HRect_Green_Disabled,
		[ResourceName("TextButton_Lit")]		TextButton_HRect_Green_Lit,

		//Larger size 250x60 rectangle text button
		[ResourceName("TextButton_Lg")]			TextButton_Lg_HRect_Green_GreenRect,
		/// <summary>
		/// The base member's name ends in "_GreenRect" while its partners end in their state,
		/// though the string is plain "TextButton_Lg".
		/// </summary>
		[ResourceName("TextButton_Lg_pressed")]	TextButton_Lg_HRect_Green_Pressed,
		[ResourceName("TextButton_Lg_disabled")]TextButton_Lg_HRect_Green_Disabled,
		[ResourceName("TextButton_Lg_Lit")]		TextButton_Lg_HRect_Green_Lit,

		//TextButton inside a square button (has soft-round corners)
		[ResourceName("Green_Square_Unpressed")]	TextButton_Square,
		[ResourceName("Green_Square_Pressed")]		TextButton_Square_Pressed,
		[ResourceName("Green_Square_Disabled")]		TextButton_Square_Disabled,
		[ResourceName("Green_Square_Lit")]			TextButton_Square_Lit,

		//Lane buttons
		[ResourceName("LaneButton_unpressed")]		LaneButton_HRect_Green_Unpressed,
		/// <summary>
		/// The member names capitalise the state while the strings use lowercase, as in
		/// "LaneButton_unpressed".
		/// </summary>
		[ResourceName("LaneButton_pressed")]		LaneButton_HRect_Green_Pressed,
		[ResourceName("LaneButton_disabled")]		LaneButton_HRect_Green_Disabled,
		[ResourceName("LaneButton_Lg_unpressed")]	LaneButton_Lg_HRect_Green_Unpressed,
		[ResourceName("LaneButton_Lg_pressed")]		LaneButton_Lg_HRect_Green_Pressed,
		[ResourceName("LaneButton_Lg_disabled")]	LaneButton_Lg_HRect_Green_Disabled,

		[ResourceName("World_Circle")]				World_BlueCircle,
		/// <summary>
		/// The "World_Circle" strings differ from the lowercase "world" strings near the end, so
		/// the two world families carry different strings.
		/// </summary>
		[ResourceName("World_Circle_Pressed")]		World_BlueCircle_Pressed,
		[ResourceName("World_Circle_Disabled")]		World_BlueCircle_Disabled,

		[ResourceName("AlarmConfig_Sm")]			AlarmConfig_SM,
		/// <summary>
		/// The member names use "SM" and "LG" while the strings use "Sm" and "Lg".
		/// </summary>
		[ResourceName("AlarmConfig_Sm_pressed")]	AlarmConfig_SM_Pressed,
		[ResourceName("AlarmConfig_Sm_disabled")]	AlarmConfig_SM_Disabled,
		[ResourceName("AlarmConfig_Lg")]			AlarmConfig_LG,
		[ResourceName("AlarmConfig_Lg_pressed")]	AlarmConfig_LG_Pressed,
		[ResourceName("AlarmConfig_Lg_disabled")]	AlarmConfig_LG_Disabled,

		[ResourceName("Favorites_small")]			Favorites_SM,
		/// <summary>
		/// Small strings spell out "small" while large ones use "Lg". The member names use "SM" and
		/// "LG" for both.
		/// </summary>
		[ResourceName("Favorites_small_pressed")]	Favorites_SM_Pressed,
		[ResourceName("Favorites_small_disabled")]	Favorites_SM_Disabled,
		[ResourceName("Favorites_Lg")]				Favorites_LG,
		[ResourceName("Favorites_Lg_pressed")]		Favorites_LG_Pressed,
		[ResourceName("Favorites_Lg_disabled")]		Favorites_LG_Disabled,

		//Animation of progress: Processing (w/magnifier) is large; 'loading' is small
		[ResourceName("ProgressAnimation_Lg1")]				ProgressAnimation_LG1,
		/// <summary>
		/// ProgressAnimation is grouped frame by frame, each frame followed by its pressed and
		/// disabled forms. ProgressAnimation_LG2 is therefore ProgressAnimation_LG1 + 3.
		/// </summary>
		[ResourceName("ProgressAnimation_Lg1_pressed")]		ProgressAnimation_LG1_Pressed,
		[ResourceName("ProgressAnimation_Lg1_disabled")]	ProgressAnimation_LG1_Disabled,
		[ResourceName("ProgressAnimation_Lg2")]				ProgressAnimation_LG2,
		[ResourceName("ProgressAnimation_Lg2_pressed")]		ProgressAnimation_LG2_Pressed,
		[ResourceName("ProgressAnimation_Lg2_disabled")]	ProgressAnimation_LG2_Disabled,
		[ResourceName("ProgressAnimation_Sm1")]				ProgressAnimation_SM1,
		[ResourceName("ProgressAnimation_Sm1_pressed")]		ProgressAnimation_SM1_Pressed,
		[ResourceName("ProgressAnimation_Sm1_disabled")]	ProgressAnimation_SM1_Disabled,
		[ResourceName("ProgressAnimation_Sm2")]				ProgressAnimation_SM2,
		[ResourceName("ProgressAnimation_Sm2_pressed")]		ProgressAnimation_SM2_Pressed,
		[ResourceName("ProgressAnimation_Sm2_disabled")]	ProgressAnimation_SM2_Disabled,

		//'Processing' = small animation with magnifier
		[ResourceName("Processing_Sm_1")]				Processing_Sm_1,
		/// <summary>
		/// Processing is grouped state by state: frames 1 to 3 unpressed, then pressed, then
		/// disabled. Processing_Sm_pressed_1 is Processing_Sm_1 + 3.
		/// </summary>
		[ResourceName("Processing_Sm_2")]				Processing_Sm_2,
		[ResourceName("Processing_Sm_3")]				Processing_Sm_3,
		[ResourceName("Processing_Sm_pressed_1")]		Processing_Sm_pressed_1,
		[ResourceName("Processing_Sm_pressed_2")]		Processing_Sm_pressed_2,
		[ResourceName("Processing_Sm_pressed_3")]		Processing_Sm_pressed_3,
		[ResourceName("Processing_Sm_disabled_1")]		Processing_Sm_disabled_1,
		[ResourceName("Processing_Sm_disabled_2")]		Processing_Sm_disabled_2,
		[ResourceName("Processing_Sm_disabled_3")]	Processing_Sm_disabled_3,

		//"ES" animation for state=any-have-result
		[ResourceName("Processing_AnyComplete_Sm_1")]			Processing_AnyComplete_Sm_1,
		/// <summary>
		/// AnyComplete uses the same state-then-frame order, with three frames per state.
		/// </summary>
		[ResourceName("Processing_AnyComplete_Sm_2")]			Processing_AnyComplete_Sm_2,
		[ResourceName("Processing_AnyComplete_Sm_3")]			Processing_AnyComplete_Sm_3,
		[ResourceName("Processing_AnyComplete_Sm_pressed_1")]	Processing_AnyComplete_Sm_pressed_1,
		[ResourceName("Processing_AnyComplete_Sm_pressed_2")]	Processing_AnyComplete_Sm_pressed_2,
		[ResourceName("Processing_AnyComplete_Sm_pressed_3")]	Processing_AnyComplete_Sm_pressed_3,
		[ResourceName("Processing_AnyComplete_Sm_disabled_1")]	Processing_AnyComplete_Sm_disabled_1,
		[ResourceName("Processing_AnyComplete_Sm_disabled_2")]	Processing_AnyComplete_Sm_disabled_2,
		[ResourceName("Processing_AnyComplete_Sm_disabled_3")]	Processing_AnyComplete_Sm_disabled_3,

		//"ES" animation for state=all-have-result.
		[ResourceName("Processing_AllComplete_Sm")]			Processing_AllComplete_Sm,
		/// <summary>
		/// AllComplete has a single frame per state, so there is no frame number in these names or
		/// strings.
		/// </summary>
		[ResourceName("Processing_AllComplete_Sm_pressed")]	Processing_AllComplete_Sm_pressed,
		[ResourceName("Processing_AllComplete_Sm_disabled")]Processing_AllComplete_Sm_disabled,

		//Large size of processing animation
		[ResourceName("Processing_Lg_1")]			Processing_Lg_1,
		/// <summary>
		/// The large processing set repeats the small one's state-then-frame order, frames 1 to 3
		/// for each state.
		/// </summary>
		[ResourceName("Processing_Lg_2")]			Processing_Lg_2,
		[ResourceName("Processing_Lg_3")]			Processing_Lg_3,
		[ResourceName("Processing_Lg_pressed_1")]	Processing_Lg_pressed_1,
		[ResourceName("Processing_Lg_pressed_2")]	Processing_Lg_pressed_2,
		[ResourceName("Processing_Lg_pressed_3")]	Processing_Lg_pressed_3,
		[ResourceName("Processing_Lg_disabled_1")]	Processing_Lg_disabled_1,
		[ResourceName("Processing_Lg_disabled_2")]	Processing_Lg_disabled_2,
		[ResourceName("Processing_Lg_disabled_3")]	Processing_Lg_disabled_3,

		[ResourceName("Processing_AnyComplete_Lg_1")]			Processing_AnyComplete_Lg_1,
		/// <summary>
		/// The large AnyComplete set follows the same order as the small AnyComplete set.
		/// </summary>
		[ResourceName("Processing_AnyComplete_Lg_2")]			Processing_AnyComplete_Lg_2,
		[ResourceName("Processing_AnyComplete_Lg_3")]			Processing_AnyComplete_Lg_3,
		[ResourceName("Processing_AnyComplete_Lg_pressed_1")]	Processing_AnyComplete_Lg_pressed_1,
		[ResourceName("Processing_AnyComplete_Lg_pressed_2")]	Processing_AnyComplete_Lg_pressed_2,
		[ResourceName("Processing_AnyComplete_Lg_pressed_3")]	Processing_AnyComplete_Lg_pressed_3,
		[ResourceName("Processing_AnyComplete_Lg_disabled_1")]	Processing_AnyComplete_Lg_disabled_1,
		[ResourceName("Processing_AnyComplete_Lg_disabled_2")]	Processing_AnyComplete_Lg_disabled_2,
		[ResourceName("Processing_AnyComplete_Lg_disabled_3")]	Processing_AnyComplete_Lg_disabled_3,

		//ES animation where all results are back in
		[ResourceName("Processing_AllComplete_Lg")]			Processing_AllComplete_Lg,
		/// <summary>
		/// Like the small AllComplete set, the large one has one image per state.
		/// </summary>
		[ResourceName("Processing_AllComplete_Lg_pressed")]	Processing_AllComplete_Lg_pressed,
		[ResourceName("Processing_AllComplete_Lg_disabled")]Processing_AllComplete_Lg_disabled,

		//Lock icons which visualize the lock state (when in service screens)
		[ResourceName("LockLocked")]			LockLocked,
		/// <summary>
		/// Only the locked image has a disabled form. LockLocked_disabled comes after both the
		/// locked and unlocked members.
		/// </summary>
		[ResourceName("LockUnlocked")]			LockUnlocked,
		[ResourceName("LockLocked_disabled")]	LockLocked_disabled,

		//		FlashOnDeckInformation:

		[ResourceName("Locked_32")]				FOD_Locked_Small,
		/// <summary>
		/// Small members carry "_32" strings and large ones "_64". ManuallyHeld maps to
		/// "Not_running" and Unheld to "Running", so the member words differ from the strings.
		/// </summary>
		[ResourceName("Locked_64")]				FOD_Locked_Large,
		[ResourceName("Unlocked_32")]			FOD_Unlocked_Small,
		[ResourceName("Unlocked_64")]			FOD_Unlocked_Large,
		[ResourceName("Not_running_32")]		FOD_ManuallyHeld_Small,
		[ResourceName("Not_running_64")]		FOD_ManuallyHeld_Large,
		[ResourceName("Running_32")]			FOD_Unheld_Small,
		[ResourceName("Running_64")]			FOD_Unheld_Large,
		/// <summary>
		/// Every key resource ends in "_64". The member names drop that suffix, except for the
		/// OSKControlKey set, where it sits before the state.
		/// </summary>
		[ResourceName("CharacterKey_unpressed_64")]	CharacterKey_unpressed,
		[ResourceName("CharacterKey_pressed_64")]	CharacterKey_pressed,
		[ResourceName("CharacterKey_disabled_64")]	CharacterKey_disabled,
		[ResourceName("BackspaceKey_unpressed_64")]	BackspaceKey_unpressed,
		[ResourceName("BackspaceKey_pressed_64")]	BackspaceKey_pressed,
		[ResourceName("BackspaceKey_disabled_64")]	BackspaceKey_disabled,
		/// <summary>
		/// Tab through Spacebar keep the same three-state order as CharacterKey: unpressed,
		/// pressed, disabled.
		/// </summary>
		[ResourceName("TabKey_unpressed_64")]	TabKey_unpressed,
		[ResourceName("TabKey_pressed_64")]		TabKey_pressed,
		[ResourceName("TabKey_disabled_64")]	TabKey_disabled,
		[ResourceName("EnterKey_unpressed_64")]	EnterKey_unpressed,
		[ResourceName("EnterKey_pressed_64")]	EnterKey_pressed,
		[ResourceName("EnterKey_disabled_64")]	EnterKey_disabled,
		[ResourceName("ShiftKey_unpressed_64")]	ShiftKey_unpressed,
		[ResourceName("ShiftKey_pressed_64")]	ShiftKey_pressed,
		[ResourceName("ShiftKey_disabled_64")]	ShiftKey_disabled,
		[ResourceName("CapsLockKey_unpressed_64")]	CapsLockKey_unpressed,
		[ResourceName("CapsLockKey_pressed_64")]	CapsLockKey_pressed,
		[ResourceName("CapsLockKey_disabled_64")]	CapsLockKey_disabled,
		[ResourceName("SpacebarKey_unpressed_64")]	SpacebarKey_unpressed,
		[ResourceName("SpacebarKey_pressed_64")]	SpacebarKey_pressed,
		[ResourceName("SpacebarKey_disabled_64")]	SpacebarKey_disabled,
		/// <summary>
		/// The OSKControlKey strings match the member names exactly.
		/// </summary>
		[ResourceName("OSKControlKey_64_unpressed")] OSKControlKey_64_unpressed,
		[ResourceName("OSKControlKey_64_pressed")]	OSKControlKey_64_pressed,
		[ResourceName("OSKControlKey_64_disabled")]	OSKControlKey_64_disabled,

		/// <summary>
		/// The open-hand members take the "HandCursor_*" resources, and the closed-hand members
		/// take the "GrabCursor_*" resources.
		/// </summary>
		[ResourceName("HandCursor_Black")] GrabCursor_Open_Black,
		[ResourceName("HandCursor_White")] GrabCursor_Open_White,
		[ResourceName("HandCursor_Red")] GrabCursor_Open_Red,
		[ResourceName("HandCursor_Yellow")] GrabCursor_Open_Yellow,
		[ResourceName("GrabCursor_Black")] GrabCursor_Closed_Black,
		[ResourceName("GrabCursor_White")] GrabCursor_Closed_White,
		[ResourceName("GrabCursor_Red")] GrabCursor_Closed_Red,
		[ResourceName("GrabCursor_Yellow")] GrabCursor_Closed_Yellow,

		/// <summary>
		/// Each RetroSet button has four states in the order unpressed, pressed, lit, disabled.
		/// </summary>
		[ResourceName("RetroSetToA_unpressed")] RetroSetToA_unpressed,
		[ResourceName("RetroSetToA_pressed")] RetroSetToA_pressed,
		[ResourceName("RetroSetToA_lit")] RetroSetToA_lit,
		[ResourceName("RetroSetToA_disabled")] RetroSetToA_disabled,
		[ResourceName("RetroSetToB_unpressed")] RetroSetToB_unpressed,
		[ResourceName("RetroSetToB_pressed")] RetroSetToB_pressed,
		[ResourceName("RetroSetToB_lit")] RetroSetToB_lit,
		[ResourceName("RetroSetToB_disabled")] RetroSetToB_disabled,
		[ResourceName("RetroSetManageAB_unpressed")] RetroSetManageAB_unpressed,
		[ResourceName("RetroSetManageAB_pressed")] RetroSetManageAB_pressed,
		[ResourceName("RetroSetManageAB_lit")] RetroSetManageAB_lit,
		[ResourceName("RetroSetManageAB_disabled")] RetroSetManageAB_disabled,
		/// <summary>
		/// DoPin and DoUnpin use the same four-state order as the RetroSet buttons.
		/// </summary>
		[ResourceName("DoPin_unpressed")] DoPin_unpressed,
		[ResourceName("DoPin_pressed")] DoPin_pressed,
		[ResourceName("DoPin_lit")] DoPin_lit,
		[ResourceName("DoPin_disabled")] DoPin_disabled,
		[ResourceName("DoUnpin_unpressed")] DoUnpin_unpressed,
		[ResourceName("DoUnpin_pressed")] DoUnpin_pressed,
		[ResourceName("DoUnpin_lit")] DoUnpin_lit,
		[ResourceName("DoUnpin_disabled")] DoUnpin_disabled,
		/// <summary>
		/// Menu also uses the four-state order unpressed, pressed, lit, disabled.
		/// </summary>
		[ResourceName("Menu_unpressed")] Menu_unpressed,
		[ResourceName("Menu_pressed")] Menu_pressed,
		[ResourceName("Menu_lit")] Menu_lit,
		/// <summary>
		/// The resource string for the disabled member is "Menu_diabled". It must stay exactly as
		/// written to find the image, even though the member is named Menu_disabled.
		/// </summary>
		[ResourceName("Menu_diabled")] Menu_disabled,

		//System Traffic Lights
		[ResourceName("Offline_LG")] TrafficLight_LG_Offline_unpressed,
		/// <summary>
		/// "Offline_LG" is shared with OfflineLG near the end. That member's pressed partner,
		/// OfflinePressedLG, carries "OfflinePressedLG", not "Offline_LG_pressed", so the two
		/// pressed members differ.
		/// </summary>
		[ResourceName("Offline_LG_pressed")] TrafficLight_LG_Offline_pressed,
		[ResourceName("Offline_SM")] TrafficLight_SM_Offline_unpressed,
		[ResourceName("Offline_SM_pressed")] TrafficLight_SM_Offline_pressed,
		[ResourceName("Offline_XL")] TrafficLight_XL_Offline_unpressed,
		[ResourceName("Offline_XL_pressed")] TrafficLight_XL_Offline_pressed,
		/// <summary>
		/// The online lights follow the offline pattern: LG, SM, XL, each unpressed then pressed.
		/// OnlineLG, OnlineSM and OnlineXL share the unpressed strings.
		/// </summary>
		[ResourceName("Online_LG")] TrafficLight_LG_Online_unpressed,
		[ResourceName("Online_LG_pressed")] TrafficLight_LG_Online_pressed,
		[ResourceName("Online_SM")] TrafficLight_SM_Online_unpressed,
		[ResourceName("Online_SM_pressed")] TrafficLight_SM_Online_pressed,
		[ResourceName("Online_XL")] TrafficLight_XL_Online_unpressed,
		[ResourceName("Online_XL_pressed")] TrafficLight_XL_Online_pressed,
		/// <summary>
		/// GoingOffline has no pressed form. Its three strings are also carried by GoingOfflineLG,
		/// GoingOfflineSM and GoingOfflineXL.
		/// </summary>
		[ResourceName("GoingOffline_LG")] TrafficLight_LG_GoingOffline,
		[ResourceName("GoingOffline_SM")] TrafficLight_SM_GoingOffline,
		[ResourceName("GoingOffline_XL")] TrafficLight_XL_GoingOffline,

		/// <summary>
		/// The zoom buttons have four states each: unpressed, pressed, lit and disabled.
		/// </summary>
		[ResourceName("ZoomLg_In")] ZoomLg_In,
		[ResourceName("ZoomLg_In_pressed")] ZoomLg_In_pressed,
		[ResourceName("ZoomLg_In_lit")] ZoomLg_In_lit,
		[ResourceName("ZoomLg_In_disabled")] ZoomLg_In_disabled,
		/// <summary>
		/// Zoom out repeats the zoom-in order, so each out member is four above the matching in
		/// member.
		/// </summary>
		[ResourceName("ZoomLg_Out")] ZoomLg_Out,
		[ResourceName("ZoomLg_Out_pressed")] ZoomLg_Out_pressed,
		[ResourceName("ZoomLg_Out_lit")] ZoomLg_Out_lit,
		[ResourceName("ZoomLg_Out_disabled")] ZoomLg_Out_disabled,

		/// <summary>
		/// The names the rest of the code asks for (Lane GUI, the overview, the dialogs, the
		/// property grid, ImageLib). They come after the members above so that the values of those
		/// stay. Empty means no image; the others name their resource.
		/// </summary>
		[ResourceName("Alarm1")] Alarm1,
		/// <summary>
		/// From here the members are sorted by name in ordinal character order: capitals first,
		/// then names starting with an underscore, then lowercase. Putting a new name in its sorted
		/// place would renumber every member after it.
		/// </summary>
		[ResourceName("Alarm1Darkened")] Alarm1Darkened,
		[ResourceName("Alarm2")] Alarm2,
		/// <summary>
		/// Each arrow direction has a base image plus Disabled and Pressed. Left also has a Hollow
		/// pair, and the mass arrows come in three colours.
		/// </summary>
		[ResourceName("ArrowDown")] ArrowDown,
		[ResourceName("ArrowDownDisabled")] ArrowDownDisabled,
		[ResourceName("ArrowDownPressed")] ArrowDownPressed,
		[ResourceName("ArrowLeft")] ArrowLeft,
		[ResourceName("ArrowLeftDisabled")] ArrowLeftDisabled,
		[ResourceName("ArrowLeftHollow")] ArrowLeftHollow,
		[ResourceName("ArrowLeftHollowPressed")] ArrowLeftHollowPressed,
		[ResourceName("ArrowLeftPressed")] ArrowLeftPressed,
		[ResourceName("ArrowMassGreen")] ArrowMassGreen,
		[ResourceName("ArrowMassRed")] ArrowMassRed,
		[ResourceName("ArrowMassYellow")] ArrowMassYellow,
		[ResourceName("ArrowRight")] ArrowRight,
		[ResourceName("ArrowRightDisabled")] ArrowRightDisabled,
		[ResourceName("ArrowRightPressed")] ArrowRightPressed,
		[ResourceName("ArrowUp")] ArrowUp,
		[ResourceName("ArrowUpDisabled")] ArrowUpDisabled,
		[ResourceName("ArrowUpPressed")] ArrowUpPressed,
		/// <summary>
		/// Blank carries "Blank", a different string from "blank1" near the end.
		/// </summary>
		[ResourceName("Blank")] Blank,
		/// <summary>
		/// The button backgrounds and grays each have only pressed and unpressed forms.
		/// ButtonUnpressed has no pressed partner.
		/// </summary>
		[ResourceName("ButtonBackgroundPressed")] ButtonBackgroundPressed,
		[ResourceName("ButtonBackgroundUnpressed")] ButtonBackgroundUnpressed,
		[ResourceName("ButtonGrayPressed")] ButtonGrayPressed,
		[ResourceName("ButtonGrayUnpressed")] ButtonGrayUnpressed,
		[ResourceName("ButtonUnpressed")] ButtonUnpressed,
		/// <summary>
		/// The state is spelled in full in both member and string, with Disabled sorting first.
		/// </summary>
		[ResourceName("ChangeLanguage_Disabled")] ChangeLanguage_Disabled,
		[ResourceName("ChangeLanguage_Pressed")] ChangeLanguage_Pressed,
		[ResourceName("ChangeLanguage_Unpressed")] ChangeLanguage_Unpressed,
		[ResourceName("Check")] Check,
		/// <summary>
		/// "Checkbox_checked" is carried by Checkbox_Checked, CheckBoxChecked and CheckBox_Checked.
		/// The last differs from the first only in the case of one letter, so a case-insensitive
		/// match by name cannot tell them apart.
		/// </summary>
		[ResourceName("Checkbox_checked")] CheckBoxChecked,
		[ResourceName("Checkbox_checked_disabled")] CheckBoxCheckedDisabled,
		/// <summary>
		/// CheckBoxCheckedEnabled and CheckboxCheckedEnabled both carry "CheckBoxCheckedEnabled".
		/// The "_Black" and "_DisabledWhite" variants have strings of their own.
		/// </summary>
		[ResourceName("CheckBoxCheckedEnabled")] CheckBoxCheckedEnabled,
		[ResourceName("CheckBoxChecked_Black")] CheckBoxChecked_Black,
		[ResourceName("CheckBoxChecked_DisabledWhite")] CheckBoxChecked_DisabledWhite,
		[ResourceName("Checkbox_unchecked")] CheckBoxUnchecked,
		[ResourceName("Checkbox_unchecked_disabled")] CheckBoxUncheckedDisabled,
		[ResourceName("CheckBoxUncheckedEnabled")] CheckBoxUncheckedEnabled,
		[ResourceName("CheckBoxUnchecked_Black")] CheckBoxUnchecked_Black,
		[ResourceName("CheckBoxUnchecked_DisabledWhite")] CheckBoxUnchecked_DisabledWhite,
		[ResourceName("Checkbox_checked")] CheckBox_Checked,
		/// <summary>
		/// "Checkbox_checked_disabled" ends up on four members: Checkbox_Checked_Disabled,
		/// CheckBoxCheckedDisabled, CheckBox_Checked_Disabled and CheckboxCheckedDisabled.
		/// </summary>
		[ResourceName("Checkbox_checked_disabled")] CheckBox_Checked_Disabled,
		[ResourceName("CheckBox_Checked_Enabled")] CheckBox_Checked_Enabled,
		/// <summary>
		/// CheckBox_Empty and its disabled form carry their own strings, separate from the
		/// EmptyCheckBox members further down.
		/// </summary>
		[ResourceName("CheckBox_Empty")] CheckBox_Empty,
		[ResourceName("CheckBox_Empty_Disabled")] CheckBox_Empty_Disabled,
		/// <summary>
		/// "Checkbox_unchecked_disabled" is likewise carried by four members, three of them in this
		/// sorted block.
		/// </summary>
		[ResourceName("Checkbox_unchecked_disabled")] CheckBox_Unchecked_Disabled,
		[ResourceName("CheckBox_Unchecked_Enabled")] CheckBox_Unchecked_Enabled,
		[ResourceName("Checkbox_checked_disabled")] CheckboxCheckedDisabled,
		[ResourceName("CheckBoxCheckedEnabled")] CheckboxCheckedEnabled,
		[ResourceName("Checkbox_unchecked_disabled")] CheckboxUncheckedDisabled,
		[ResourceName("CheckBoxUncheckedEnabled")] CheckboxUncheckedEnabled,
		/// <summary>
		/// Checkbox_Checked_Enabled, CheckBox_Checked_Enabled and checkbox_checked_enabled differ
		/// only in letter case and all carry "CheckBox_Checked_Enabled".
		/// </summary>
		[ResourceName("CheckBox_Checked_Enabled")] Checkbox_Checked_Enabled,
		[ResourceName("CheckBox_Unchecked_Enabled")] Checkbox_Unchecked_Enabled,
		/// <summary>
		/// The checked and unchecked checkmarks are split by the sort: the Unchecked pair sits
		/// under U.
		/// </summary>
		[ResourceName("Checkmark_22x22")] Checkmark_22x22,
		[ResourceName("Checkmark_22x22_Disabled")] Checkmark_22x22_Disabled,
		/// <summary>
		/// Each numbered control checkbox has only a base and a Disabled image.
		/// </summary>
		[ResourceName("ControlCheckBox1")] ControlCheckBox1,
		[ResourceName("ControlCheckBox1Disabled")] ControlCheckBox1Disabled,
		[ResourceName("ControlCheckBox2")] ControlCheckBox2,
		[ResourceName("ControlCheckBox2Disabled")] ControlCheckBox2Disabled,
		/// <summary>
		/// Each vine variant has Disabled, Pressed and Unpressed in that sorted order. The
		/// unnumbered variant sorts after 4 because digits come before capitals.
		/// </summary>
		[ResourceName("ControlFloweringVine2Disabled")] ControlFloweringVine2Disabled,
		[ResourceName("ControlFloweringVine2Pressed")] ControlFloweringVine2Pressed,
		[ResourceName("ControlFloweringVine2Unpressed")] ControlFloweringVine2Unpressed,
		[ResourceName("ControlFloweringVine3Disabled")] ControlFloweringVine3Disabled,
		[ResourceName("ControlFloweringVine3Pressed")] ControlFloweringVine3Pressed,
		[ResourceName("ControlFloweringVine3Unpressed")] ControlFloweringVine3Unpressed,
		[ResourceName("ControlFloweringVine4Disabled")] ControlFloweringVine4Disabled,
		[ResourceName("ControlFloweringVine4Pressed")] ControlFloweringVine4Pressed,
		[ResourceName("ControlFloweringVine4Unpressed")] ControlFloweringVine4Unpressed,
		[ResourceName("ControlFloweringVineDisabled")] ControlFloweringVineDisabled,
		[ResourceName("ControlFloweringVinePressed")] ControlFloweringVinePressed,
		[ResourceName("ControlFloweringVineUnpressed")] ControlFloweringVineUnpressed,
		/// <summary>
		/// The state word comes first in these names, so the sort scatters the horizontal button
		/// family: Left and Right sit under L and R, and the pressed forms under P.
		/// </summary>
		[ResourceName("DisabledLeftHorizontalButton")] DisabledLeftHorizontalButton,
		[ResourceName("DisabledRightHorizontalButton")] DisabledRightHorizontalButton,
		/// <summary>
		/// Empty carries the DefaultResource marker like Undefined and None, but its value is far
		/// from zero. A field that was never set reads as Undefined, not Empty.
		/// </summary>
		[DefaultResource] Empty,
		[ResourceName("EmptyCheckBox")] EmptyCheckBox,
		[ResourceName("EmptyCheckBoxDisabled")] EmptyCheckBoxDisabled,
		[ResourceName("EmptyCheckBoxHighlighted")] EmptyCheckBoxHighlighted,
		/// <summary>
		/// The FOD images here have their own strings, separate from the earlier FOD lock and run
		/// members.
		/// </summary>
		[ResourceName("FODLargeImage")] FODLargeImage,
		[ResourceName("FODLockedRedAlert")] FODLockedRedAlert,
		/// <summary>
		/// These three carry the same strings as the TrafficLight GoingOffline members, so each
		/// image has two members.
		/// </summary>
		[ResourceName("GoingOffline_LG")] GoingOfflineLG,
		[ResourceName("GoingOffline_SM")] GoingOfflineSM,
		[ResourceName("GoingOffline_XL")] GoingOfflineXL,
		[ResourceName("GotoParentFolder_Disabled")] GotoParentFolder_Disabled,
		[ResourceName("GotoParentFolder_Pressed")] GotoParentFolder_Pressed,
		[ResourceName("GotoParentFolder_Unpressed")] GotoParentFolder_Unpressed,
		/// <summary>
		/// The mass graph images each map to a string equal to the member name.
		/// </summary>
		[ResourceName("GraphMassGreenNone")] GraphMassGreenNone,
		[ResourceName("GraphMassRedLeftNone1")] GraphMassRedLeftNone1,
		[ResourceName("GraphMassRedLeftNone2")] GraphMassRedLeftNone2,
		[ResourceName("GraphMassRedLeftYell2")] GraphMassRedLeftYell2,
		[ResourceName("GraphMassYellowLeftGreen2")] GraphMassYellowLeftGreen2,
		[ResourceName("GreenButtonDisabled")] GreenButtonDisabled,
		/// <summary>
		/// GreenCheckButtonLarge has a pressed form only, while GreenButtonDisabled stands alone.
		/// </summary>
		[ResourceName("GreenCheckButtonLarge")] GreenCheckButtonLarge,
		[ResourceName("GreenCheckButtonLargePressed")] GreenCheckButtonLargePressed,
		[ResourceName("GreenOff")] GreenOff,
		[ResourceName("GreenOn")] GreenOn,
		/// <summary>
		/// The large GUI button has Disabled, Enabled and Pressed forms, in sorted order.
		/// </summary>
		[ResourceName("GuiControls_ButtonLarge_Disabled")] GuiControls_ButtonLarge_Disabled,
		[ResourceName("GuiControls_ButtonLarge_Enabled")] GuiControls_ButtonLarge_Enabled,
		[ResourceName("GuiControls_ButtonLarge_Pressed")] GuiControls_ButtonLarge_Pressed,
		/// <summary>
		/// Each IDR_ string equals its member name. Navigate and rotate each come as LEFT and
		/// RIGHT, with a normal and a LARGE_STEP size and three states apiece.
		/// </summary>
		[ResourceName("IDR_NAVIGATE_LEFT_DISABLED")] IDR_NAVIGATE_LEFT_DISABLED,
		[ResourceName("IDR_NAVIGATE_LEFT_LARGE_STEP_DISABLED")] IDR_NAVIGATE_LEFT_LARGE_STEP_DISABLED,
		[ResourceName("IDR_NAVIGATE_LEFT_LARGE_STEP_PRESSED")] IDR_NAVIGATE_LEFT_LARGE_STEP_PRESSED,
		[ResourceName("IDR_NAVIGATE_LEFT_LARGE_STEP_UNPRESSED")] IDR_NAVIGATE_LEFT_LARGE_STEP_UNPRESSED,
		[ResourceName("IDR_NAVIGATE_LEFT_PRESSED")] IDR_NAVIGATE_LEFT_PRESSED,
		[ResourceName("IDR_NAVIGATE_LEFT_UNPRESSED")] IDR_NAVIGATE_LEFT_UNPRESSED,
		[ResourceName("IDR_NAVIGATE_RIGHT_DISABLED")] IDR_NAVIGATE_RIGHT_DISABLED,
		[ResourceName("IDR_NAVIGATE_RIGHT_LARGE_STEP_DISABLED")] IDR_NAVIGATE_RIGHT_LARGE_STEP_DISABLED,
		[ResourceName("IDR_NAVIGATE_RIGHT_LARGE_STEP_PRESSED")] IDR_NAVIGATE_RIGHT_LARGE_STEP_PRESSED,
		[ResourceName("IDR_NAVIGATE_RIGHT_LARGE_STEP_UNPRESSED")] IDR_NAVIGATE_RIGHT_LARGE_STEP_UNPRESSED,
		[ResourceName("IDR_NAVIGATE_RIGHT_PRESSED")] IDR_NAVIGATE_RIGHT_PRESSED,
		[ResourceName("IDR_NAVIGATE_RIGHT_UNPRESSED")] IDR_NAVIGATE_RIGHT_UNPRESSED,
		[ResourceName("IDR_ROTATE_LEFT_DISABLED")] IDR_ROTATE_LEFT_DISABLED,
		[ResourceName("IDR_ROTATE_LEFT_LARGE_STEP_DISABLED")] IDR_ROTATE_LEFT_LARGE_STEP_DISABLED,
		[ResourceName("IDR_ROTATE_LEFT_LARGE_STEP_PRESSED")] IDR_ROTATE_LEFT_LARGE_STEP_PRESSED,
		[ResourceName("IDR_ROTATE_LEFT_LARGE_STEP_UNPRESSED")] IDR_ROTATE_LEFT_LARGE_STEP_UNPRESSED,
		[ResourceName("IDR_ROTATE_LEFT_PRESSED")] IDR_ROTATE_LEFT_PRESSED,
		[ResourceName("IDR_ROTATE_LEFT_UNPRESSED")] IDR_ROTATE_LEFT_UNPRESSED,
		[ResourceName("IDR_ROTATE_RIGHT_DISABLED")] IDR_ROTATE_RIGHT_DISABLED,
		[ResourceName("IDR_ROTATE_RIGHT_LARGE_STEP_DISABLED")] IDR_ROTATE_RIGHT_LARGE_STEP_DISABLED,
		[ResourceName("IDR_ROTATE_RIGHT_LARGE_STEP_PRESSED")] IDR_ROTATE_RIGHT_LARGE_STEP_PRESSED,
		[ResourceName("IDR_ROTATE_RIGHT_LARGE_STEP_UNPRESSED")] IDR_ROTATE_RIGHT_LARGE_STEP_UNPRESSED,
		[ResourceName("IDR_ROTATE_RIGHT_PRESSED")] IDR_ROTATE_RIGHT_PRESSED,
		[ResourceName("IDR_ROTATE_RIGHT_UNPRESSED")] IDR_ROTATE_RIGHT_UNPRESSED,
		/// <summary>
		/// The save icon here carries "IconSave*" strings, separate from the Save_GreenSquare
		/// members.
		/// </summary>
		[ResourceName("IconSaveDisabled")] IconSaveDisabled,
		[ResourceName("IconSavePressed")] IconSavePressed,
		[ResourceName("IconSaveUnpressed")] IconSaveUnpressed,
		/// <summary>
		/// Keyboard_Disabled and Keyboard_Pressed share strings with the earlier lowercase-state
		/// members. Keyboard_Unpressed carries "Keyboard_Unpressed", while the earlier base member
		/// carries "Keyboard".
		/// </summary>
		[ResourceName("Keyboard_disabled")] Keyboard_Disabled,
		[ResourceName("Keyboard_pressed")] Keyboard_Pressed,
		[ResourceName("Keyboard_Unpressed")] Keyboard_Unpressed,
		[ResourceName("LeftHorizontalButton")] LeftHorizontalButton,
		[ResourceName("Off")] Off,
		[ResourceName("Offline_LG")] OfflineLG,
		/// <summary>
		/// These pressed strings put "Pressed" before the size, unlike the traffic-light strings,
		/// which end in "_pressed".
		/// </summary>
		[ResourceName("OfflinePressedLG")] OfflinePressedLG,
		[ResourceName("OfflinePressedSM")] OfflinePressedSM,
		[ResourceName("OfflinePressedXL")] OfflinePressedXL,
		[ResourceName("Offline_SM")] OfflineSM,
		[ResourceName("Offline_XL")] OfflineXL,
		/// <summary>
		/// OkButton is a separate image from the Okay circle members.
		/// </summary>
		[ResourceName("OkButton")] OkButton,
		[ResourceName("Online_LG")] OnlineLG,
		/// <summary>
		/// The online pressed members repeat the offline split: OnlineLG, OnlineSM and OnlineXL
		/// share strings, while the OnlinePressed members do not.
		/// </summary>
		[ResourceName("OnlinePressedLG")] OnlinePressedLG,
		[ResourceName("OnlinePressedSM")] OnlinePressedSM,
		[ResourceName("OnlinePressedXL")] OnlinePressedXL,
		[ResourceName("Online_SM")] OnlineSM,
		[ResourceName("Online_XL")] OnlineXL,
		/// <summary>
		/// Each pool radio state has a Hover variant directly after it.
		/// </summary>
		[ResourceName("PoolRadioChecked")] PoolRadioChecked,
		[ResourceName("PoolRadioCheckedHover")] PoolRadioCheckedHover,
		[ResourceName("PoolRadioUnchecked")] PoolRadioUnchecked,
		[ResourceName("PoolRadioUncheckedHover")] PoolRadioUncheckedHover,
		[ResourceName("PressedLeftHorizontalButton")] PressedLeftHorizontalButton,
		[ResourceName("PressedRightHorizontalButton")] PressedRightHorizontalButton,
		[ResourceName("PressedYellowButton")] PressedYellowButton,
		/// <summary>
		/// RadioButtonCheckedDisabled and RadioButtonUncheckedDisabled share strings with the
		/// earlier RadioButton members. The Enabled pair and RadioButton_Empty carry their own
		/// strings.
		/// </summary>
		[ResourceName("RadioButton_checked_disabled")] RadioButtonCheckedDisabled,
		[ResourceName("RadioButtonCheckedEnabled")] RadioButtonCheckedEnabled,
		[ResourceName("RadioButton_unchecked_disabled")] RadioButtonUncheckedDisabled,
		[ResourceName("RadioButtonUncheckedEnabled")] RadioButtonUncheckedEnabled,
		[ResourceName("RadioButton_Empty")] RadioButton_Empty,
		[ResourceName("RadioButton_Empty_Disabled")] RadioButton_Empty_Disabled,
		/// <summary>
		/// The red buttons use Down and Up rather than pressed and unpressed.
		/// </summary>
		[ResourceName("RedButtonDown")] RedButtonDown,
		[ResourceName("RedButtonUp")] RedButtonUp,
		/// <summary>
		/// RedOff, RedOn, GreenOff, GreenOn, YellowOff and YellowOn form one on/off set, split by
		/// the sort.
		/// </summary>
		[ResourceName("RedOff")] RedOff,
		[ResourceName("RedOn")] RedOn,
		[ResourceName("RightHorizontalButton")] RightHorizontalButton,
		/// <summary>
		/// Selected, Selected_warm, UnSelected and Unselected_black are related names that the sort
		/// places apart. UnSelected and Unselected_black also differ in case.
		/// </summary>
		[ResourceName("Selected")] Selected,
		[ResourceName("Selected_warm")] Selected_warm,
		/// <summary>
		/// The Smart images cover green and red, each checked and unchecked, all enabled.
		/// </summary>
		[ResourceName("Smart_large_green_enabled_checked")] Smart_large_green_enabled_checked,
		[ResourceName("Smart_large_green_enabled_unchecked")] Smart_large_green_enabled_unchecked,
		[ResourceName("Smart_large_red_enabled_checked")] Smart_large_red_enabled_checked,
		[ResourceName("Smart_large_red_enabled_unchecked")] Smart_large_red_enabled_unchecked,
		/// <summary>
		/// SolidArrowLeft has only a pressed partner and no right-hand counterpart.
		/// </summary>
		[ResourceName("SolidArrowLeft")] SolidArrowLeft,
		[ResourceName("SolidArrowLeftPressed")] SolidArrowLeftPressed,
		/// <summary>
		/// Each of these names appears exactly as its string. The EditLock and PinUnpin toggles
		/// come in three variants each.
		/// </summary>
		[ResourceName("Toggle_EditLock_Gr18_s40_c800")] Toggle_EditLock_Gr18_s40_c800,
		[ResourceName("Toggle_EditLock_Re18_s40_c800")] Toggle_EditLock_Re18_s40_c800,
		[ResourceName("Toggle_EditLock_Su18_s40_c800")] Toggle_EditLock_Su18_s40_c800,
		[ResourceName("Toggle_PinUnpin_Gr18_s40_c800")] Toggle_PinUnpin_Gr18_s40_c800,
		[ResourceName("Toggle_PinUnpin_Re18_s40_c800")] Toggle_PinUnpin_Re18_s40_c800,
		[ResourceName("Toggle_PinUnpin_Su18_s40_c800")] Toggle_PinUnpin_Su18_s40_c800,
		/// <summary>
		/// The Trainer images each map to a string equal to the member name.
		/// </summary>
		[ResourceName("TrainerCalendarTime")] TrainerCalendarTime,
		[ResourceName("TrainerScalarRejectStatusWithWarning")] TrainerScalarRejectStatusWithWarning,
		[ResourceName("TrainerScalarSensorIdleNoAlarm")] TrainerScalarSensorIdleNoAlarm,
		[ResourceName("TrainerScalarSensorIdleWithWarning")] TrainerScalarSensorIdleWithWarning,
		[ResourceName("TrainerScalarSensorRejectWarningNoAlarm")] TrainerScalarSensorRejectWarningNoAlarm,
		[ResourceName("TrainerScalarWarningStatusWithWarning")] TrainerScalarWarningStatusWithWarning,
		/// <summary>
		/// Each TransButton state comes in Large and Medium, with Disabled, EnabledPressed and
		/// EnabledUnpressed.
		/// </summary>
		[ResourceName("TransButtonDisabledLarge")] TransButtonDisabledLarge,
		[ResourceName("TransButtonDisabledMedium")] TransButtonDisabledMedium,
		[ResourceName("TransButtonEnabledPressedLarge")] TransButtonEnabledPressedLarge,
		[ResourceName("TransButtonEnabledPressedMedium")] TransButtonEnabledPressedMedium,
		[ResourceName("TransButtonEnabledUnpressedLarge")] TransButtonEnabledUnpressedLarge,
		[ResourceName("TransButtonEnabledUnpressedMedium")] TransButtonEnabledUnpressedMedium,
		/// <summary>
		/// Twelve consecutive members, so UiText31 is UiText20 + 11, each carrying a string equal
		/// to its name.
		/// </summary>
		[ResourceName("UiText20")] UiText20,
		[ResourceName("UiText21")] UiText21,
		[ResourceName("UiText22")] UiText22,
		[ResourceName("UiText23")] UiText23,
		[ResourceName("UiText24")] UiText24,
		[ResourceName("UiText25")] UiText25,
		[ResourceName("UiText26")] UiText26,
		[ResourceName("UiText27")] UiText27,
		[ResourceName("UiText28")] UiText28,
		[ResourceName("UiText29")] UiText29,
		[ResourceName("UiText30")] UiText30,
		[ResourceName("UiText31")] UiText31,
		[ResourceName("UnSelected")] UnSelected,
		/// <summary>
		/// The unchecked checkmarks mirror Checkmark_22x22 and its disabled form, which sort under
		/// C.
		/// </summary>
		[ResourceName("UncheckedCheckmark_22x22")] UncheckedCheckmark_22x22,
		[ResourceName("UncheckedCheckmark_22x22_Disabled")] UncheckedCheckmark_22x22_Disabled,
		[ResourceName("Unselected_black")] Unselected_black,
		/// <summary>
		/// Top and bottom wheelbar buttons each have a base, Disabled and Pressed image.
		/// </summary>
		[ResourceName("WheelbarBottomButton")] WheelbarBottomButton,
		[ResourceName("WheelbarBottomButtonDisabled")] WheelbarBottomButtonDisabled,
		[ResourceName("WheelbarBottomButtonPressed")] WheelbarBottomButtonPressed,
		[ResourceName("WheelbarTopButton")] WheelbarTopButton,
		[ResourceName("WheelbarTopButtonDisabled")] WheelbarTopButtonDisabled,
		[ResourceName("WheelbarTopButtonPressed")] WheelbarTopButtonPressed,
		/// <summary>
		/// YellowButton's pressed partner is PressedYellowButton, which sorts under P.
		/// </summary>
		[ResourceName("YellowButton")] YellowButton,
		[ResourceName("YellowOff")] YellowOff,
		[ResourceName("YellowOn")] YellowOn,
		/// <summary>
		/// A C# identifier cannot begin with a digit, so names such as "_30S" and "_48Alarms" start
		/// with an underscore. Their strings keep the same leading underscore.
		/// </summary>
		[ResourceName("_30S")] _30S,
		/// <summary>
		/// Each _48 family has base, Darkened and Pressed forms, except Configuration, which has no
		/// Darkened image.
		/// </summary>
		[ResourceName("_48Alarms")] _48Alarms,
		[ResourceName("_48AlarmsDarkened")] _48AlarmsDarkened,
		[ResourceName("_48AlarmsPressed")] _48AlarmsPressed,
		[ResourceName("_48BackupRestore")] _48BackupRestore,
		[ResourceName("_48BackupRestoreDarkened")] _48BackupRestoreDarkened,
		[ResourceName("_48BackupRestorePressed")] _48BackupRestorePressed,
		[ResourceName("_48Configuration")] _48Configuration,
		[ResourceName("_48ConfigurationPressed")] _48ConfigurationPressed,
		[ResourceName("_48Help")] _48Help,
		[ResourceName("_48HelpDarkened")] _48HelpDarkened,
		[ResourceName("_48HelpPressed")] _48HelpPressed,
		[ResourceName("_48Home")] _48Home,
		[ResourceName("_48HomeDarkened")] _48HomeDarkened,
		[ResourceName("_48HomePressed")] _48HomePressed,
		[ResourceName("_48Language")] _48Language,
		[ResourceName("_48LanguageDarkened")] _48LanguageDarkened,
		[ResourceName("_48LanguagePressed")] _48LanguagePressed,
		[ResourceName("_48NoFavorites")] _48NoFavorites,
		[ResourceName("_48NoFavoritesDarkened")] _48NoFavoritesDarkened,
		[ResourceName("_48NoFavoritesPressed")] _48NoFavoritesPressed,
		/// <summary>
		/// The _60 families repeat the _48 ones name for name. Configuration again lacks a Darkened
		/// form.
		/// </summary>
		[ResourceName("_60Alarms")] _60Alarms,
		[ResourceName("_60AlarmsDarkened")] _60AlarmsDarkened,
		[ResourceName("_60AlarmsPressed")] _60AlarmsPressed,
		[ResourceName("_60BackupRestore")] _60BackupRestore,
		[ResourceName("_60BackupRestoreDarkened")] _60BackupRestoreDarkened,
		[ResourceName("_60BackupRestorePressed")] _60BackupRestorePressed,
		[ResourceName("_60Configuration")] _60Configuration,
		[ResourceName("_60ConfigurationPressed")] _60ConfigurationPressed,
		[ResourceName("_60Help")] _60Help,
		[ResourceName("_60HelpDarkened")] _60HelpDarkened,
		[ResourceName("_60HelpPressed")] _60HelpPressed,
		[ResourceName("_60Home")] _60Home,
		[ResourceName("_60HomeDarkened")] _60HomeDarkened,
		[ResourceName("_60HomePressed")] _60HomePressed,
		[ResourceName("_60Language")] _60Language,
		[ResourceName("_60LanguageDarkened")] _60LanguageDarkened,
		[ResourceName("_60LanguagePressed")] _60LanguagePressed,
		[ResourceName("_60NoFavorites")] _60NoFavorites,
		[ResourceName("_60NoFavoritesDarkened")] _60NoFavoritesDarkened,
		[ResourceName("_60NoFavoritesPressed")] _60NoFavoritesPressed,
		/// <summary>
		/// _unknownIcon is a separate string from "Default", which IconNotFound carries.
		/// </summary>
		[ResourceName("_unknownIcon")] _unknownIcon,
		/// <summary>
		/// The big_ families use "_Over", "_On" and "_Pressed" endings, and not every family has
		/// all of them.
		/// </summary>
		[ResourceName("big_Alarms_Overlay")] big_Alarms_Overlay,
		[ResourceName("big_Alarms_Overlay_Over")] big_Alarms_Overlay_Over,
		[ResourceName("big_Alarms_Overlay_Pressed")] big_Alarms_Overlay_Pressed,
		[ResourceName("big_widget_1_Backup_Up")] big_widget_1_Backup_Up,
		[ResourceName("big_widget_1_Backup_Up_On")] big_widget_1_Backup_Up_On,
		[ResourceName("big_widget_1_Backup_Up_Over")] big_widget_1_Backup_Up_Over,
		[ResourceName("big_widget_1_ConfigMenu")] big_widget_1_ConfigMenu,
		[ResourceName("big_widget_1_ConfigMenu_On")] big_widget_1_ConfigMenu_On,
		[ResourceName("big_widget_1_Home")] big_widget_1_Home,
		[ResourceName("big_widget_1_Home_On")] big_widget_1_Home_On,
		[ResourceName("big_widget_1_Home_Over")] big_widget_1_Home_Over,
		[ResourceName("big_widget_Alarms")] big_widget_Alarms,
		[ResourceName("big_widget_Alarms_Overlay2")] big_widget_Alarms_Overlay2,
		[ResourceName("big_widget_Alarms_Overlay2_Pressed")] big_widget_Alarms_Overlay2_Pressed,
		[ResourceName("big_widget_help_icon")] big_widget_help_icon,
		[ResourceName("big_widget_help_icon_on")] big_widget_help_icon_on,
		[ResourceName("big_widget_help_icon_over")] big_widget_help_icon_over,
		[ResourceName("big_widget_language")] big_widget_language,
		[ResourceName("big_widget_language_on")] big_widget_language_on,
		[ResourceName("big_widget_language_over")] big_widget_language_over,
		[ResourceName("big_widget_star_calibration")] big_widget_star_calibration,
		[ResourceName("big_widget_star_calibration_on")] big_widget_star_calibration_on,
		[ResourceName("big_widget_star_calibration_overlay")] big_widget_star_calibration_overlay,
		/// <summary>
		/// blank1 carries a different string from Blank.
		/// </summary>
		[ResourceName("blank1")] blank1,
		/// <summary>
		/// The cb_ set covers checked and unchecked, each disabled and enabled.
		/// </summary>
		[ResourceName("cb_checked_disabled")] cb_checked_disabled,
		[ResourceName("cb_checked_enabled")] cb_checked_enabled,
		[ResourceName("cb_unchecked_disabled")] cb_unchecked_disabled,
		[ResourceName("cb_unchecked_enabled")] cb_unchecked_enabled,
		[ResourceName("CheckBox_Checked_Enabled")] checkbox_checked_enabled,
		/// <summary>
		/// checkbox_disabled carries a string of its own, unlike the two lowercase enabled members
		/// beside it.
		/// </summary>
		[ResourceName("checkbox_disabled")] checkbox_disabled,
		[ResourceName("CheckBox_Unchecked_Enabled")] checkbox_unchecked_enabled,
		/// <summary>
		/// Plain names carry "_64x64" strings and "_1080" names carry "_48x48". For example,
		/// configuration_pressed_1080 maps to "_48x48_config_pressed".
		/// </summary>
		[ResourceName("_64x64_config")] configuration,
		[ResourceName("_48x48_config")] configuration_1080,
		[ResourceName("_64x64_config_pressed")] configuration_pressed,
		[ResourceName("_48x48_config_pressed")] configuration_pressed_1080,
		[ResourceName("dirbutton_d")] dirbutton_d,
		[ResourceName("dirbutton_p")] dirbutton_p,
		[ResourceName("dirbutton_u")] dirbutton_u,
		/// <summary>
		/// Both dsbl members map to strings equal to their names.
		/// </summary>
		[ResourceName("dsblCheckedChkBox")] dsblCheckedChkBox,
		[ResourceName("dsblUncheckedChkBox")] dsblUncheckedChkBox,
		/// <summary>
		/// "_64x64_favorites" differs from "Favorites_Lg", so favorites and Favorites_LG carry
		/// different strings.
		/// </summary>
		[ResourceName("_64x64_favorites")] favorites,
		[ResourceName("_48x48_favorites")] favorites_1080,
		[ResourceName("_64x64_favorites_pressed")] favorites_pressed,
		[ResourceName("_48x48_favorites_pressed")] favorites_pressed_1080,
		/// <summary>
		/// help shares "_64x64_help" with HelpMenuIcon_64 and HelpMenuIcon_disabled_64. help_1080
		/// likewise makes a third member for "_48x48_help".
		/// </summary>
		[ResourceName("_64x64_help")] help,
		[ResourceName("_48x48_help")] help_1080,
		[ResourceName("_64x64_help_pressed")] help_pressed,
		[ResourceName("_48x48_help_pressed")] help_pressed_1080,
		[ResourceName("_64x64_home")] home,
		/// <summary>
		/// "_48x48_home" is now on four members: Home_SM, HomeMenuIcon_48, HomeMenuIcon_disabled_48
		/// and home_1080.
		/// </summary>
		[ResourceName("_48x48_home")] home_1080,
		[ResourceName("_64x64_home_pressed")] home_pressed,
		[ResourceName("_48x48_home_pressed")] home_pressed_1080,
		/// <summary>
		/// language and language_1080 are the third members on the two unpressed language strings.
		/// </summary>
		[ResourceName("_64x64_language")] language,
		[ResourceName("_48x48_language")] language_1080,
		[ResourceName("_64x64_language_pressed")] language_pressed,
		[ResourceName("_48x48_language_pressed")] language_pressed_1080,
		/// <summary>
		/// The large_ families use the same "_Over", "_On" and "_Pressed" style as the big_ ones,
		/// with varying case such as "_On" and "_on".
		/// </summary>
		[ResourceName("large_Alarms_Overlay")] large_Alarms_Overlay,
		[ResourceName("large_Alarms_Overlay_Over")] large_Alarms_Overlay_Over,
		[ResourceName("large_Alarms_Overlay_Pressed")] large_Alarms_Overlay_Pressed,
		[ResourceName("large_ConfigMenu")] large_ConfigMenu,
		[ResourceName("large_ConfigMenu_On")] large_ConfigMenu_On,
		[ResourceName("large_backup_up")] large_backup_up,
		[ResourceName("large_backup_up_on")] large_backup_up_on,
		[ResourceName("large_backup_up_over")] large_backup_up_over,
		[ResourceName("large_help_icon")] large_help_icon,
		[ResourceName("large_help_icon_on")] large_help_icon_on,
		[ResourceName("large_help_icon_over")] large_help_icon_over,
		[ResourceName("large_icon_Home")] large_icon_Home,
		[ResourceName("large_icon_Home_On")] large_icon_Home_On,
		[ResourceName("large_icon_Home_Over")] large_icon_Home_Over,
		[ResourceName("large_language")] large_language,
		[ResourceName("large_language_on")] large_language_on,
		[ResourceName("large_language_over")] large_language_over,
		[ResourceName("large_star_calibration")] large_star_calibration,
		[ResourceName("large_star_calibration_on")] large_star_calibration_on,
		[ResourceName("large_star_calibration_overlay")] large_star_calibration_overlay,
		/// <summary>
		/// The rdo pair has only checked and unchecked, with no disabled forms.
		/// </summary>
		[ResourceName("rdoChkBoxChecked")] rdoChkBoxChecked,
		[ResourceName("rdoChkBoxUnchecked")] rdoChkBoxUnchecked,
		/// <summary>
		/// The wizard_alarm strings are "_64x64_alarmConfig" ones, separate from the AlarmConfig_SM
		/// and AlarmConfig_LG strings.
		/// </summary>
		[ResourceName("_64x64_alarmConfig")] wizard_alarm,
		[ResourceName("_48x48_alarmConfig")] wizard_alarm_1080,
		[ResourceName("_64x64_alarmConfig_pressed")] wizard_alarm_pressed,
		[ResourceName("_48x48_alarmConfig_pressed")] wizard_alarm_pressed_1080,
		/// <summary>
		/// The world strings are lowercase and separate from "World_Circle". The order is base,
		/// disabled, pressed.
		/// </summary>
		[ResourceName("world")] world,
		[ResourceName("world_disabled")] world_disabled,
		/// <summary>
		/// world_pressed holds the highest value. A member added after it gets the next value and
		/// leaves every existing value unchanged.
		/// </summary>
		[ResourceName("world_pressed")] world_pressed,

	}	//End of Enum 'PoolIcon'

}	//End of namespace 'IntellispecResources'
