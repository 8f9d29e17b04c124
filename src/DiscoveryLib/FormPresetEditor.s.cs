/*
 * Builds index-addressable arrays over the form's individually named controls and stamps each
 * control's Tag with a small immutable object that records its position. Three tag types are used.
 * ControlArrayTag carries an array row and a zone column, with -1 marking whichever axis does not
 * apply. SensorArrayTag carries a sensor index, and ColorArrayTag carries a color index. The zone
 * buttons form an 8 by 16 grid; the other controls come in sixteens per zone, eights per array,
 * sixes per sensor and eights per color, and the zone buttons and zone labels also get their
 * 1-based zone number as a caption. InitControlArrays reads the form's control fields and writes
 * into arrays it does not allocate, so those controls must exist and the arrays must already have
 * matching sizes when it runs.
 */
using System;
using System.Windows.Forms;
using PopupDialogLib;

namespace DiscoveryLib
{
    public partial class FormPresetEditor : PShadowForm
    {
        /// <summary>
        /// Records where a control sits: in the lane grid, in a per-array row or in a per-zone row.
        /// A value of -1 in either field means that axis does not apply. Per-zone controls get (-1,
        /// zone), per-array controls get (array, -1), and grid buttons carry both indices.
        /// </summary>
        private class ControlArrayTag
        {
            /// <summary>
            /// Zero-based array row, 0 to 7 as set by InitControlArrays, or -1 for controls that
            /// exist once per zone.
            /// </summary>
            public readonly int _NdxArray;
            /// <summary>
            /// Zero-based zone column, 0 to 15 as set by InitControlArrays, or -1 for controls that
            /// exist once per array.
            /// </summary>
            public readonly int _NdxZone;

            /// <summary>
            /// Both indices are fixed here and are readonly, so a tag never changes after it is
            /// attached. Moving a control to a new slot means attaching a new tag.
            /// </summary>
            public ControlArrayTag(int ndxArray, int ndxZone)
            {
                _NdxArray = ndxArray;
                _NdxZone = ndxZone;
            }
        }

        /// <summary>
        /// Position of a control in one of the six-entry sensor rows. Controls with the same index
        /// across the sensor arrays share that number, so the index alone links them: picture, name
        /// text, type combo, label and gateway checkbox.
        /// </summary>
        private class SensorArrayTag
        {
            public readonly int _NdxSensor;

            public SensorArrayTag(int ndxSensor)
            {
                _NdxSensor = ndxSensor;
            }
        }

        /// <summary>
        /// Index of a color channel, 0 to 7. The order is red, green, blue, white, near infrared,
        /// mid infrared, ultraviolet and custom, and both the configuration color buttons and the
        /// calibration text boxes use it.
        /// </summary>
        private class ColorArrayTag
        {
            public readonly int _NdxColor;

            public ColorArrayTag(int ndxColor)
            {
                _NdxColor = ndxColor;
            }
        }

        /// <summary>
        /// Fills every control array and tags its members. Each block assigns the elements and then
        /// loops over the whole array, so an unassigned element would be null and the tagging loop
        /// would throw on it. Calling this again replaces every tag with a new, equal one.
        /// </summary>
        private void InitControlArrays()
        {
            // Lane configuration controls.
            m_btnsConfigurationZone[0, 0] = button1_1;
            // Control names follow buttonR_C, and each lands at [R-1, C-1]: the first number picks
            // the array row and the second the zone column. For example, button2_1 goes to [1, 0]
            // and button1_2 goes to [0, 1].
            m_btnsConfigurationZone[1, 0] = button2_1;
            m_btnsConfigurationZone[2, 0] = button3_1;
            m_btnsConfigurationZone[3, 0] = button4_1;

            m_btnsConfigurationZone[0, 1] = button1_2;
            m_btnsConfigurationZone[1, 1] = button2_2;
            m_btnsConfigurationZone[2, 1] = button3_2;
            m_btnsConfigurationZone[3, 1] = button4_2;

            m_btnsConfigurationZone[0, 2] = button1_3;
            m_btnsConfigurationZone[1, 2] = button2_3;
            m_btnsConfigurationZone[2, 2] = button3_3;
            m_btnsConfigurationZone[3, 2] = button4_3;

            m_btnsConfigurationZone[0, 3] = button1_4;
            m_btnsConfigurationZone[1, 3] = button2_4;
            m_btnsConfigurationZone[2, 3] = button3_4;
            m_btnsConfigurationZone[3, 3] = button4_4;

            m_btnsConfigurationZone[0, 4] = button1_5;
            m_btnsConfigurationZone[1, 4] = button2_5;
            m_btnsConfigurationZone[2, 4] = button3_5;
            m_btnsConfigurationZone[3, 4] = button4_5;

            m_btnsConfigurationZone[0, 5] = button1_6;
            m_btnsConfigurationZone[1, 5] = button2_6;
            m_btnsConfigurationZone[2, 5] = button3_6;
            m_btnsConfigurationZone[3, 5] = button4_6;

            m_btnsConfigurationZone[0, 6] = button1_7;
            m_btnsConfigurationZone[1, 6] = button2_7;
            m_btnsConfigurationZone[2, 6] = button3_7;
            m_btnsConfigurationZone[3, 6] = button4_7;

            m_btnsConfigurationZone[0, 7] = button1_8;
            m_btnsConfigurationZone[1, 7] = button2_8;
            m_btnsConfigurationZone[2, 7] = button3_8;
            m_btnsConfigurationZone[3, 7] = button4_8;

            m_btnsConfigurationZone[0, 8] = button1_9;
            m_btnsConfigurationZone[1, 8] = button2_9;
            m_btnsConfigurationZone[2, 8] = button3_9;
            m_btnsConfigurationZone[3, 8] = button4_9;

            m_btnsConfigurationZone[0, 9] = button1_10;
            m_btnsConfigurationZone[1, 9] = button2_10;
            m_btnsConfigurationZone[2, 9] = button3_10;
            m_btnsConfigurationZone[3, 9] = button4_10;

            m_btnsConfigurationZone[0, 10] = button1_11;
            m_btnsConfigurationZone[1, 10] = button2_11;
            m_btnsConfigurationZone[2, 10] = button3_11;
            m_btnsConfigurationZone[3, 10] = button4_11;

            m_btnsConfigurationZone[0, 11] = button1_12;
            m_btnsConfigurationZone[1, 11] = button2_12;
            m_btnsConfigurationZone[2, 11] = button3_12;
            m_btnsConfigurationZone[3, 11] = button4_12;

            m_btnsConfigurationZone[0, 12] = button1_13;
            m_btnsConfigurationZone[1, 12] = button2_13;
            m_btnsConfigurationZone[2, 12] = button3_13;
            m_btnsConfigurationZone[3, 12] = button4_13;

            m_btnsConfigurationZone[0, 13] = button1_14;
            m_btnsConfigurationZone[1, 13] = button2_14;
            m_btnsConfigurationZone[2, 13] = button3_14;
            m_btnsConfigurationZone[3, 13] = button4_14;

            m_btnsConfigurationZone[0, 14] = button1_15;
            m_btnsConfigurationZone[1, 14] = button2_15;
            m_btnsConfigurationZone[2, 14] = button3_15;
            m_btnsConfigurationZone[3, 14] = button4_15;

            m_btnsConfigurationZone[0, 15] = button1_16;
            m_btnsConfigurationZone[1, 15] = button2_16;
            m_btnsConfigurationZone[2, 15] = button3_16;
            m_btnsConfigurationZone[3, 15] = button4_16;

            // Rows 4 to 7 are filled as a second block in the same column pattern. This completes
            // 8 rows of 16 zones, 128 buttons in all, and the tagging loop below needs every one
            // of those cells set.
            m_btnsConfigurationZone[4, 0] = button5_1;
            m_btnsConfigurationZone[5, 0] = button6_1;
            m_btnsConfigurationZone[6, 0] = button7_1;
            m_btnsConfigurationZone[7, 0] = button8_1;

            m_btnsConfigurationZone[4, 1] = button5_2;
            m_btnsConfigurationZone[5, 1] = button6_2;
            m_btnsConfigurationZone[6, 1] = button7_2;
            m_btnsConfigurationZone[7, 1] = button8_2;

            m_btnsConfigurationZone[4, 2] = button5_3;
            m_btnsConfigurationZone[5, 2] = button6_3;
            m_btnsConfigurationZone[6, 2] = button7_3;
            m_btnsConfigurationZone[7, 2] = button8_3;

            m_btnsConfigurationZone[4, 3] = button5_4;
            m_btnsConfigurationZone[5, 3] = button6_4;
            m_btnsConfigurationZone[6, 3] = button7_4;
            m_btnsConfigurationZone[7, 3] = button8_4;

            m_btnsConfigurationZone[4, 4] = button5_5;
            m_btnsConfigurationZone[5, 4] = button6_5;
            m_btnsConfigurationZone[6, 4] = button7_5;
            m_btnsConfigurationZone[7, 4] = button8_5;

            m_btnsConfigurationZone[4, 5] = button5_6;
            m_btnsConfigurationZone[5, 5] = button6_6;
            m_btnsConfigurationZone[6, 5] = button7_6;
            m_btnsConfigurationZone[7, 5] = button8_6;

            m_btnsConfigurationZone[4, 6] = button5_7;
            m_btnsConfigurationZone[5, 6] = button6_7;
            m_btnsConfigurationZone[6, 6] = button7_7;
            m_btnsConfigurationZone[7, 6] = button8_7;

            m_btnsConfigurationZone[4, 7] = button5_8;
            m_btnsConfigurationZone[5, 7] = button6_8;
            m_btnsConfigurationZone[6, 7] = button7_8;
            m_btnsConfigurationZone[7, 7] = button8_8;

            m_btnsConfigurationZone[4, 8] = button5_9;
            m_btnsConfigurationZone[5, 8] = button6_9;
            m_btnsConfigurationZone[6, 8] = button7_9;
            m_btnsConfigurationZone[7, 8] = button8_9;

            m_btnsConfigurationZone[4, 9] = button5_10;
            m_btnsConfigurationZone[5, 9] = button6_10;
            m_btnsConfigurationZone[6, 9] = button7_10;
            m_btnsConfigurationZone[7, 9] = button8_10;

            m_btnsConfigurationZone[4, 10] = button5_11;
            m_btnsConfigurationZone[5, 10] = button6_11;
            m_btnsConfigurationZone[6, 10] = button7_11;
            m_btnsConfigurationZone[7, 10] = button8_11;

            m_btnsConfigurationZone[4, 11] = button5_12;
            m_btnsConfigurationZone[5, 11] = button6_12;
            m_btnsConfigurationZone[6, 11] = button7_12;
            m_btnsConfigurationZone[7, 11] = button8_12;

            m_btnsConfigurationZone[4, 12] = button5_13;
            m_btnsConfigurationZone[5, 12] = button6_13;
            m_btnsConfigurationZone[6, 12] = button7_13;
            m_btnsConfigurationZone[7, 12] = button8_13;

            m_btnsConfigurationZone[4, 13] = button5_14;
            m_btnsConfigurationZone[5, 13] = button6_14;
            m_btnsConfigurationZone[6, 13] = button7_14;
            m_btnsConfigurationZone[7, 13] = button8_14;

            m_btnsConfigurationZone[4, 14] = button5_15;
            m_btnsConfigurationZone[5, 14] = button6_15;
            m_btnsConfigurationZone[6, 14] = button7_15;
            m_btnsConfigurationZone[7, 14] = button8_15;

            m_btnsConfigurationZone[4, 15] = button5_16;
            m_btnsConfigurationZone[5, 15] = button6_16;
            m_btnsConfigurationZone[6, 15] = button7_16;
            m_btnsConfigurationZone[7, 15] = button8_16;

            // Put together a array of indexes back to the array the control is in.
            int countArrayHigh = m_btnsConfigurationZone.GetLength(0);
            // The loop bounds come from the array itself rather than from constants. They are 8
            // and 16 only if the array was allocated with those sizes; a larger allocation would
            // leave null cells that the loop then dereferences.
            int countArrayWide = m_btnsConfigurationZone.GetLength(1);
            int ndxArray1, ndxZone1;
            for (ndxArray1 = 0; ndxArray1 < countArrayHigh; ndxArray1++)
            {
                for (ndxZone1 = 0; ndxZone1 < countArrayWide; ndxZone1++)
                {
                    // Worked example: the button at [3, 4], button4_5, gets a tag of array 3 and
                    // zone 4. Its row and column can then be read back from the control itself
                    // through Tag.
                    m_btnsConfigurationZone[ndxArray1, ndxZone1].Tag = new ControlArrayTag(ndxArray1, ndxZone1);
                    // The caption is the 1-based zone number and ignores the row, so every one of
                    // the eight rows reads 1 through 16. For example, button4_5 shows 5.
                    m_btnsConfigurationZone[ndxArray1, ndxZone1].Text = (ndxZone1 + 1).ToString();
                }
            }

            // Individual assign buttons.
            m_btnsAssignArray[0] = btnAssign1;
            // Sixteen assign buttons, one per zone, indexed from 0 by zone.
            m_btnsAssignArray[1] = btnAssign2;
            m_btnsAssignArray[2] = btnAssign3;
            m_btnsAssignArray[3] = btnAssign4;

            m_btnsAssignArray[4] = btnAssign5;
            m_btnsAssignArray[5] = btnAssign6;
            m_btnsAssignArray[6] = btnAssign7;
            m_btnsAssignArray[7] = btnAssign8;

            m_btnsAssignArray[8] = btnAssign9;
            m_btnsAssignArray[9] = btnAssign10;
            m_btnsAssignArray[10] = btnAssign11;
            m_btnsAssignArray[11] = btnAssign12;

            m_btnsAssignArray[12] = btnAssign13;
            m_btnsAssignArray[13] = btnAssign14;
            m_btnsAssignArray[14] = btnAssign15;
            m_btnsAssignArray[15] = btnAssign16;

            int ndx1;
            for (ndx1 = 0; ndx1 < m_btnsAssignArray.Length; ndx1++)
            {
                // These buttons act on a zone rather than an array, so the array index is -1 and
                // only _NdxZone carries meaning. For example, btnAssign7 gets (-1, 6).
                m_btnsAssignArray[ndx1].Tag = new ControlArrayTag(-1, ndx1);
            }

            // Individual clear buttons.
            m_btnsClearArray[0] = btnClear1;
            // Clear buttons mirror the assign buttons: sixteen entries, one per zone, tagged the
            // same way.
            m_btnsClearArray[1] = btnClear2;
            m_btnsClearArray[2] = btnClear3;
            m_btnsClearArray[3] = btnClear4;

            m_btnsClearArray[4] = btnClear5;
            m_btnsClearArray[5] = btnClear6;
            m_btnsClearArray[6] = btnClear7;
            m_btnsClearArray[7] = btnClear8;

            m_btnsClearArray[8] = btnClear9;
            m_btnsClearArray[9] = btnClear10;
            m_btnsClearArray[10] = btnClear11;
            m_btnsClearArray[11] = btnClear12;

            m_btnsClearArray[12] = btnClear13;
            m_btnsClearArray[13] = btnClear14;
            m_btnsClearArray[14] = btnClear15;
            m_btnsClearArray[15] = btnClear16;

            for (ndx1 = 0; ndx1 < m_btnsClearArray.Length; ndx1++)
            {
                m_btnsClearArray[ndx1].Tag = new ControlArrayTag(-1, ndx1);
            }

            // Labels on top of the color.
            m_lblsZoneColor[0] = lblZoneColor1;
            // Zone color labels, one per zone. Their tags use the same (-1, zone) form, so every
            // per-zone control yields its zone the same way.
            m_lblsZoneColor[1] = lblZoneColor2;
            m_lblsZoneColor[2] = lblZoneColor3;
            m_lblsZoneColor[3] = lblZoneColor4;

            m_lblsZoneColor[4] = lblZoneColor5;
            m_lblsZoneColor[5] = lblZoneColor6;
            m_lblsZoneColor[6] = lblZoneColor7;
            m_lblsZoneColor[7] = lblZoneColor8;

            m_lblsZoneColor[8] = lblZoneColor9;
            m_lblsZoneColor[9] = lblZoneColor10;
            m_lblsZoneColor[10] = lblZoneColor11;
            m_lblsZoneColor[11] = lblZoneColor12;

            m_lblsZoneColor[12] = lblZoneColor13;
            m_lblsZoneColor[13] = lblZoneColor14;
            m_lblsZoneColor[14] = lblZoneColor15;
            m_lblsZoneColor[15] = lblZoneColor16;

            for (ndx1 = 0; ndx1 < m_lblsZoneColor.Length; ndx1++)
            {
                m_lblsZoneColor[ndx1].Tag = new ControlArrayTag(-1, ndx1);
            }

            // Board ID.
            m_txtsBoard[0] = txtBoard1;
            // Board ID text boxes, one per zone. Index 0 holds zone 1 and index 15 holds zone 16.
            m_txtsBoard[1] = txtBoard2;
            m_txtsBoard[2] = txtBoard3;
            m_txtsBoard[3] = txtBoard4;

            m_txtsBoard[4] = txtBoard5;
            m_txtsBoard[5] = txtBoard6;
            m_txtsBoard[6] = txtBoard7;
            m_txtsBoard[7] = txtBoard8;

            m_txtsBoard[8] = txtBoard9;
            m_txtsBoard[9] = txtBoard10;
            m_txtsBoard[10] = txtBoard11;
            m_txtsBoard[11] = txtBoard12;

            m_txtsBoard[12] = txtBoard13;
            m_txtsBoard[13] = txtBoard14;
            m_txtsBoard[14] = txtBoard15;
            m_txtsBoard[15] = txtBoard16;

            for (ndx1 = 0; ndx1 < m_txtsBoard.Length; ndx1++)
            {
                m_txtsBoard[ndx1].Tag = new ControlArrayTag(-1, ndx1);
            }

            // Strobe group ID.
            m_txtsStrobe[0] = txtStrobe1;
            // Strobe group ID text boxes, one per zone, paired by index with the board boxes
            // above.
            m_txtsStrobe[1] = txtStrobe2;
            m_txtsStrobe[2] = txtStrobe3;
            m_txtsStrobe[3] = txtStrobe4;

            m_txtsStrobe[4] = txtStrobe5;
            m_txtsStrobe[5] = txtStrobe6;
            m_txtsStrobe[6] = txtStrobe7;
            m_txtsStrobe[7] = txtStrobe8;

            m_txtsStrobe[8] = txtStrobe9;
            m_txtsStrobe[9] = txtStrobe10;
            m_txtsStrobe[10] = txtStrobe11;
            m_txtsStrobe[11] = txtStrobe12;

            m_txtsStrobe[12] = txtStrobe13;
            m_txtsStrobe[13] = txtStrobe14;
            m_txtsStrobe[14] = txtStrobe15;
            m_txtsStrobe[15] = txtStrobe16;

            for (ndx1 = 0; ndx1 < m_txtsStrobe.Length; ndx1++)
            {
                m_txtsStrobe[ndx1].Tag = new ControlArrayTag(-1, ndx1);
            }

            // Output
            m_txtsOutput[0] = txtOutput1;
            // Output text boxes, one per zone. For example, txtOutput16 lands at index 15 and is
            // tagged (-1, 15).
            m_txtsOutput[1] = txtOutput2;
            m_txtsOutput[2] = txtOutput3;
            m_txtsOutput[3] = txtOutput4;

            m_txtsOutput[4] = txtOutput5;
            m_txtsOutput[5] = txtOutput6;
            m_txtsOutput[6] = txtOutput7;
            m_txtsOutput[7] = txtOutput8;

            m_txtsOutput[8] = txtOutput9;
            m_txtsOutput[9] = txtOutput10;
            m_txtsOutput[10] = txtOutput11;
            m_txtsOutput[11] = txtOutput12;

            m_txtsOutput[12] = txtOutput13;
            m_txtsOutput[13] = txtOutput14;
            m_txtsOutput[14] = txtOutput15;
            m_txtsOutput[15] = txtOutput16;

            for (ndx1 = 0; ndx1 < m_txtsOutput.Length; ndx1++)
            {
                m_txtsOutput[ndx1].Tag = new ControlArrayTag(-1, ndx1);
            }

            // Array name.
            m_txtsArrayName[0] = txtArrayName1;
            // Array name text boxes switch to per-array indexing: eight entries, one for each row
            // of the zone-button grid.
            m_txtsArrayName[1] = txtArrayName2;
            m_txtsArrayName[2] = txtArrayName3;
            m_txtsArrayName[3] = txtArrayName4;

            m_txtsArrayName[4] = txtArrayName5;
            m_txtsArrayName[5] = txtArrayName6;
            m_txtsArrayName[6] = txtArrayName7;
            m_txtsArrayName[7] = txtArrayName8;

            for (ndx1 = 0; ndx1 < m_txtsArrayName.Length; ndx1++)
            {
                // Per-array controls put the index in _NdxArray and -1 in _NdxZone, the reverse of
                // the per-zone controls. For example, txtArrayName3 gets (2, -1), which matches
                // row 2 of the zone-button grid.
                m_txtsArrayName[ndx1].Tag = new ControlArrayTag(ndx1, -1);
            }
            // Array colors.
            m_panelsArrayColors[0] = panelArrayColors1;
            // Array color panels, one per array, tagged with the array index like the name boxes.
            m_panelsArrayColors[1] = panelArrayColors2;
            m_panelsArrayColors[2] = panelArrayColors3;
            m_panelsArrayColors[3] = panelArrayColors4;

            m_panelsArrayColors[4] = panelArrayColors5;
            m_panelsArrayColors[5] = panelArrayColors6;
            m_panelsArrayColors[6] = panelArrayColors7;
            m_panelsArrayColors[7] = panelArrayColors8;

            for (ndx1 = 0; ndx1 < m_panelsArrayColors.Length; ndx1++)
            {
                m_panelsArrayColors[ndx1].Tag = new ControlArrayTag(ndx1, -1);
            }

            // Array keyboards.
            m_picsArrayKeyboard[0] = picArrayKeyboard1;
            // Array keyboard pictures, one per array, tagged (array, -1).
            m_picsArrayKeyboard[1] = picArrayKeyboard2;
            m_picsArrayKeyboard[2] = picArrayKeyboard3;
            m_picsArrayKeyboard[3] = picArrayKeyboard4;

            m_picsArrayKeyboard[4] = picArrayKeyboard5;
            m_picsArrayKeyboard[5] = picArrayKeyboard6;
            m_picsArrayKeyboard[6] = picArrayKeyboard7;
            m_picsArrayKeyboard[7] = picArrayKeyboard8;

            for (ndx1 = 0; ndx1 < m_picsArrayKeyboard.Length; ndx1++)
            {
                m_picsArrayKeyboard[ndx1].Tag = new ControlArrayTag(ndx1, -1);
            }

            // Array colored image.
            m_picsArray[0] = picArray1;
            // Colored array images, one per array. Index k lines up with row k of the zone-button
            // grid and with entry k of the other per-array controls.
            m_picsArray[1] = picArray2;
            m_picsArray[2] = picArray3;
            m_picsArray[3] = picArray4;

            m_picsArray[4] = picArray5;
            m_picsArray[5] = picArray6;
            m_picsArray[6] = picArray7;
            m_picsArray[7] = picArray8;

            for (ndx1 = 0; ndx1 < m_picsArray.Length; ndx1++)
            {
                m_picsArray[ndx1].Tag = new ControlArrayTag(ndx1, -1);
            }

            // Enable checkboxes.
            m_chksConfigurationEnable[0] = chkConfigurationEnable1;
            // Enable checkboxes, one per array, tagged (array, -1).
            m_chksConfigurationEnable[1] = chkConfigurationEnable2;
            m_chksConfigurationEnable[2] = chkConfigurationEnable3;
            m_chksConfigurationEnable[3] = chkConfigurationEnable4;

            m_chksConfigurationEnable[4] = chkConfigurationEnable5;
            m_chksConfigurationEnable[5] = chkConfigurationEnable6;
            m_chksConfigurationEnable[6] = chkConfigurationEnable7;
            m_chksConfigurationEnable[7] = chkConfigurationEnable8;

            for (ndx1 = 0; ndx1 < m_chksConfigurationEnable.Length; ndx1++)
            {
                m_chksConfigurationEnable[ndx1].Tag = new ControlArrayTag(ndx1, -1);
            }
            // Sensor pictures.
            m_picsSensorName[0] = picSensorName1;
            // Sensor controls come in sixes and use SensorArrayTag, which has only one index.
            m_picsSensorName[1] = picSensorName2;
            m_picsSensorName[2] = picSensorName3;
            m_picsSensorName[3] = picSensorName4;
            m_picsSensorName[4] = picSensorName5;
            m_picsSensorName[5] = picSensorName6;

            for (ndx1 = 0; ndx1 < m_picsSensorName.Length; ndx1++)
            {
                m_picsSensorName[ndx1].Tag = new SensorArrayTag(ndx1);
            }
            // Sensor name text.
            m_txtsSensorName[0] = txtSensorName1;
            // Sensor name text boxes, indexed 0 to 5 in step with the sensor pictures.
            m_txtsSensorName[1] = txtSensorName2;
            m_txtsSensorName[2] = txtSensorName3;
            m_txtsSensorName[3] = txtSensorName4;
            m_txtsSensorName[4] = txtSensorName5;
            m_txtsSensorName[5] = txtSensorName6;

            for (ndx1 = 0; ndx1 < m_txtsSensorName.Length; ndx1++)
            {
                m_txtsSensorName[ndx1].Tag = new SensorArrayTag(ndx1);
            }

            // Sensor combo
            m_cmbsSensorType[0] = cmbSensorType1;
            // Sensor type combo boxes: six entries, tagged by sensor index.
            m_cmbsSensorType[1] = cmbSensorType2;
            m_cmbsSensorType[2] = cmbSensorType3;
            m_cmbsSensorType[3] = cmbSensorType4;
            m_cmbsSensorType[4] = cmbSensorType5;
            m_cmbsSensorType[5] = cmbSensorType6;

            for (ndx1 = 0; ndx1 < m_cmbsSensorType.Length; ndx1++)
            {
                m_cmbsSensorType[ndx1].Tag = new SensorArrayTag(ndx1);
            }

            // Sensor keyboard.
            m_picsSensorKeyboard[0] = picSensorName1;
            // The keyboard array is filled with the same six picSensorName controls as
            // m_picsSensorName, so each of those pictures is tagged twice. The second tag carries
            // the same index, so reading the index back gives the same result either way.
            m_picsSensorKeyboard[1] = picSensorName2;
            m_picsSensorKeyboard[2] = picSensorName3;
            m_picsSensorKeyboard[3] = picSensorName4;
            m_picsSensorKeyboard[4] = picSensorName5;
            m_picsSensorKeyboard[5] = picSensorName6;

            for (ndx1 = 0; ndx1 < m_picsSensorKeyboard.Length; ndx1++)
            {
                m_picsSensorKeyboard[ndx1].Tag = new SensorArrayTag(ndx1);
            }

            // Sensor labels.
            m_lblsSensor[0] = lblSensor1;
            // Sensor labels: six entries, tagged by sensor index.
            m_lblsSensor[1] = lblSensor2;
            m_lblsSensor[2] = lblSensor3;
            m_lblsSensor[3] = lblSensor4;
            m_lblsSensor[4] = lblSensor5;
            m_lblsSensor[5] = lblSensor6;

            for (ndx1 = 0; ndx1 < m_lblsSensor.Length; ndx1++)
            {
                m_lblsSensor[ndx1].Tag = new SensorArrayTag(ndx1);
            }
            // Gateway checkbox.
            m_chksGateway[0] = chkGateway1;
            // Gateway checkboxes, one per sensor, tagged by sensor index.
            m_chksGateway[1] = chkGateway2;
            m_chksGateway[2] = chkGateway3;
            m_chksGateway[3] = chkGateway4;
            m_chksGateway[4] = chkGateway5;
            m_chksGateway[5] = chkGateway6;

            for (ndx1 = 0; ndx1 < m_chksGateway.Length; ndx1++)
            {
                m_chksGateway[ndx1].Tag = new SensorArrayTag(ndx1);
            }

            // Array type combo boxes return to per-array indexing: eight entries, tagged (array,
            // -1).
            m_cmbsArrayType[0] = cmbArrayType1;
            m_cmbsArrayType[1] = cmbArrayType2;
            m_cmbsArrayType[2] = cmbArrayType3;
            m_cmbsArrayType[3] = cmbArrayType4;
            m_cmbsArrayType[4] = cmbArrayType5;
            m_cmbsArrayType[5] = cmbArrayType6;
            m_cmbsArrayType[6] = cmbArrayType7;
            m_cmbsArrayType[7] = cmbArrayType8;

            for (ndx1 = 0; ndx1 < m_cmbsArrayType.Length; ndx1++)
            {
                m_cmbsArrayType[ndx1].Tag = new ControlArrayTag(ndx1, -1);
            }

            // Number-of-zones combo boxes, one per array, tagged the same way as the type combos.
            m_cmbsNumberOfZones[0] = cmbNumberOfZones1;
            m_cmbsNumberOfZones[1] = cmbNumberOfZones2;
            m_cmbsNumberOfZones[2] = cmbNumberOfZones3;
            m_cmbsNumberOfZones[3] = cmbNumberOfZones4;
            m_cmbsNumberOfZones[4] = cmbNumberOfZones5;
            m_cmbsNumberOfZones[5] = cmbNumberOfZones6;
            m_cmbsNumberOfZones[6] = cmbNumberOfZones7;
            m_cmbsNumberOfZones[7] = cmbNumberOfZones8;

            for (ndx1 = 0; ndx1 < m_cmbsNumberOfZones.Length; ndx1++)
            {
                m_cmbsNumberOfZones[ndx1].Tag = new ControlArrayTag(ndx1, -1);
            }

            // Color buttons use ColorArrayTag, and the fixed order here defines which index means
            // which color. For example, btnConfigurationWhite is color 3 and
            // btnConfigurationCustom is color 7.
            m_btnsConfigurationColor[0] = btnConfigurationRed;
            m_btnsConfigurationColor[1] = btnConfigurationGreen;
            m_btnsConfigurationColor[2] = btnConfigurationBlue;
            m_btnsConfigurationColor[3] = btnConfigurationWhite;
            m_btnsConfigurationColor[4] = btnConfigurationNearInfrared;
            m_btnsConfigurationColor[5] = btnConfigurationMidInfrared;
            m_btnsConfigurationColor[6] = btnConfigurationUltraviolet;
            m_btnsConfigurationColor[7] = btnConfigurationCustom;

            for (ndx1 = 0; ndx1 < m_btnsConfigurationColor.Length; ndx1++)
            {
                m_btnsConfigurationColor[ndx1].Tag = new ColorArrayTag(ndx1);
            }

            // Calibration text boxes follow the same color order as the buttons above, so a color
            // index from either array selects the matching entry in the other. Reordering one list
            // without the other would pair the wrong controls.
            m_txtsCalibrationColor[0] = txtCalibrationRed;
            m_txtsCalibrationColor[1] = txtCalibrationGreen;
            m_txtsCalibrationColor[2] = txtCalibrationBlue;
            m_txtsCalibrationColor[3] = txtCalibrationWhite;
            m_txtsCalibrationColor[4] = txtCalibrationNearInfrared;
            m_txtsCalibrationColor[5] = txtCalibrationMidInfrared;
            m_txtsCalibrationColor[6] = txtCalibrationUltraviolet;
            m_txtsCalibrationColor[7] = txtCalibrationCustom;

            for (ndx1 = 0; ndx1 < m_txtsCalibrationColor.Length; ndx1++)
            {
                m_txtsCalibrationColor[ndx1].Tag = new ColorArrayTag(ndx1);
            }

            // Zone labels.
            m_lblsZone[0] = lblZone1;
            // Zone labels, one per zone, tagged (-1, zone) like the other per-zone controls.
            m_lblsZone[1] = lblZone2;
            m_lblsZone[2] = lblZone3;
            m_lblsZone[3] = lblZone4;

            m_lblsZone[4] = lblZone5;
            m_lblsZone[5] = lblZone6;
            m_lblsZone[6] = lblZone7;
            m_lblsZone[7] = lblZone8;

            m_lblsZone[8] = lblZone9;
            m_lblsZone[9] = lblZone10;
            m_lblsZone[10] = lblZone11;
            m_lblsZone[11] = lblZone12;

            m_lblsZone[12] = lblZone13;
            m_lblsZone[13] = lblZone14;
            m_lblsZone[14] = lblZone15;
            m_lblsZone[15] = lblZone16;

            for (ndx1 = 0; ndx1 < m_lblsZone.Length; ndx1++)
            {
                m_lblsZone[ndx1].Tag = new ControlArrayTag(-1, ndx1);
                // The label caption is the 1-based zone number, matching the captions on the grid
                // buttons in the same column. For example, lblZone1 shows 1 and lblZone16 shows
                // 16.
                m_lblsZone[ndx1].Text = (ndx1 + 1).ToString();
            }
        }
    }
}
