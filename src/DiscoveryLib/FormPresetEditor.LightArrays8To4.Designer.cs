using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;
using GUIElementsLib;
using ImageLib;
using WelsaRia;
using LaneConfigurationLib;
using OverviewControlsLib;
using PopupDialogLib;

namespace DiscoveryLib
{
    public partial class FormPresetEditor : PShadowForm
    {
        private void InitializeComponentPart5()
        {
            this.button8_2.Name = "button8_2";
            this.button8_2.Size = new System.Drawing.Size(25, 20);
            this.button8_2.TabIndex = 57;
            this.button8_2.Text = "2";
            this.button8_2.UseVisualStyleBackColor = true;
            this.button8_2.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button8_2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button8_1
            // 
            this.button8_1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8_1.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button8_1.Location = new System.Drawing.Point(8, 3);
            this.button8_1.Name = "button8_1";
            this.button8_1.Size = new System.Drawing.Size(25, 20);
            this.button8_1.TabIndex = 53;
            this.button8_1.Text = "1";
            this.button8_1.UseVisualStyleBackColor = true;
            this.button8_1.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button8_1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // cmbNumberOfZones8
            // 
            this.cmbNumberOfZones8._AutoSizeMode = ((PopupDialogLib.ComboBoxSizeMode)(ComboBoxSizeMode.GrowAndShrink));
            this.cmbNumberOfZones8._BackgroundMode = ((PopupDialogLib.BackgroundMode)(PopupDialogLib.BackgroundMode.Rainbow));
            this.cmbNumberOfZones8.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbNumberOfZones8.Location = new System.Drawing.Point(571, 746);
            this.cmbNumberOfZones8.Margin = new System.Windows.Forms.Padding(7, 3, 3, 7);
            this.cmbNumberOfZones8.MinimumSize = new System.Drawing.Size(200, 0);
            this.cmbNumberOfZones8.Name = "cmbNumberOfZones8";
            this.cmbNumberOfZones8.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbNumberOfZones8.SelectedIndex = -1;
            this.cmbNumberOfZones8.SelectedItem = null;
            this.cmbNumberOfZones8.Size = new System.Drawing.Size(150, 36);
            this.cmbNumberOfZones8.TabIndex = 103;
            this.cmbNumberOfZones8.Text = "cmbNumberOfZones8";
            this.cmbNumberOfZones8.SelectedIndexChanged += new System.EventHandler(this.Event_cmbNumberOfZones_SelectedIndexChanged);
            // 
            // cmbArrayType8
            // 
            this.cmbArrayType8._AutoSizeMode = ((PopupDialogLib.ComboBoxSizeMode)(ComboBoxSizeMode.GrowAndShrink));
            this.cmbArrayType8._BackgroundMode = ((PopupDialogLib.BackgroundMode)(PopupDialogLib.BackgroundMode.Rainbow));
            this.cmbArrayType8.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbArrayType8.Location = new System.Drawing.Point(331, 746);
            this.cmbArrayType8.Margin = new System.Windows.Forms.Padding(7, 3, 3, 7);
            this.cmbArrayType8.MinimumSize = new System.Drawing.Size(200, 0);
            this.cmbArrayType8.Name = "cmbArrayType8";
            this.cmbArrayType8.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbArrayType8.SelectedIndex = -1;
            this.cmbArrayType8.SelectedItem = null;
            this.cmbArrayType8.Size = new System.Drawing.Size(200, 36);
            this.cmbArrayType8.TabIndex = 102;
            this.cmbArrayType8.Text = "cmbArrayType8";
            this.cmbArrayType8.SelectedIndexChanged += new System.EventHandler(this.Event_cmbArrayType_SelectedIndexChanged);
            // 
            // txtArrayName8
            // 
            this.txtArrayName8.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtArrayName8.Location = new System.Drawing.Point(126, 746);
            this.txtArrayName8.Name = "txtArrayName8";
            this.txtArrayName8.Size = new System.Drawing.Size(145, 36);
            this.txtArrayName8.TabIndex = 101;
            this.txtArrayName8.TextChanged += new System.EventHandler(this.Event_txtArrayName_TextChanged);
            // 
            // panelArrayColors7
            // 
            this.panelArrayColors7._BackgroundMode = ((PopupDialogLib.BackgroundMode)(PopupDialogLib.BackgroundMode.Rainbow));
            this.panelArrayColors7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelArrayColors7.Controls.Add(this.button7_16);
            this.panelArrayColors7.Controls.Add(this.button7_15);
            this.panelArrayColors7.Controls.Add(this.button7_8);
            this.panelArrayColors7.Controls.Add(this.button7_14);
            this.panelArrayColors7.Controls.Add(this.button7_7);
            this.panelArrayColors7.Controls.Add(this.button7_13);
            this.panelArrayColors7.Controls.Add(this.button7_6);
            this.panelArrayColors7.Controls.Add(this.button7_5);
            this.panelArrayColors7.Controls.Add(this.button7_12);
            this.panelArrayColors7.Controls.Add(this.button7_11);
            this.panelArrayColors7.Controls.Add(this.button7_4);
            this.panelArrayColors7.Controls.Add(this.button7_10);
            this.panelArrayColors7.Controls.Add(this.button7_3);
            this.panelArrayColors7.Controls.Add(this.button7_9);
            this.panelArrayColors7.Controls.Add(this.button7_2);
            this.panelArrayColors7.Controls.Add(this.button7_1);
            this.panelArrayColors7.Location = new System.Drawing.Point(823, 663);
            this.panelArrayColors7.Name = "panelArrayColors7";
            this.panelArrayColors7.Size = new System.Drawing.Size(261, 50);
            this.panelArrayColors7.TabIndex = 100;
            this.panelArrayColors7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_panelArrayColors_MouseDown);
            // 
            // button7_16
            // 
            this.button7_16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7_16.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button7_16.Location = new System.Drawing.Point(225, 25);
            this.button7_16.Name = "button7_16";
            this.button7_16.Size = new System.Drawing.Size(25, 20);
            this.button7_16.TabIndex = 63;
            this.button7_16.Text = "16";
            this.button7_16.UseVisualStyleBackColor = true;
            this.button7_16.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button7_16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button7_15
            // 
            this.button7_15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7_15.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button7_15.Location = new System.Drawing.Point(194, 25);
            this.button7_15.Name = "button7_15";
            this.button7_15.Size = new System.Drawing.Size(25, 20);
            this.button7_15.TabIndex = 64;
            this.button7_15.Text = "15";
            this.button7_15.UseVisualStyleBackColor = true;
            this.button7_15.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button7_15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button7_8
            // 
            this.button7_8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7_8.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button7_8.Location = new System.Drawing.Point(225, 3);
            this.button7_8.Name = "button7_8";
            this.button7_8.Size = new System.Drawing.Size(25, 20);
            this.button7_8.TabIndex = 60;
            this.button7_8.Text = "8";
            this.button7_8.UseVisualStyleBackColor = true;
            this.button7_8.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button7_8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button7_14
            // 
            this.button7_14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7_14.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button7_14.Location = new System.Drawing.Point(163, 25);
            this.button7_14.Name = "button7_14";
            this.button7_14.Size = new System.Drawing.Size(25, 20);
            this.button7_14.TabIndex = 62;
            this.button7_14.Text = "14";
            this.button7_14.UseVisualStyleBackColor = true;
            this.button7_14.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button7_14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button7_7
            // 
            this.button7_7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7_7.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button7_7.Location = new System.Drawing.Point(194, 3);
            this.button7_7.Name = "button7_7";
            this.button7_7.Size = new System.Drawing.Size(25, 20);
            this.button7_7.TabIndex = 61;
            this.button7_7.Text = "7";
            this.button7_7.UseVisualStyleBackColor = true;
            this.button7_7.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button7_7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button7_13
            // 
            this.button7_13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7_13.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button7_13.Location = new System.Drawing.Point(132, 25);
            this.button7_13.Name = "button7_13";
            this.button7_13.Size = new System.Drawing.Size(25, 20);
            this.button7_13.TabIndex = 66;
            this.button7_13.Text = "13";
            this.button7_13.UseVisualStyleBackColor = true;
            this.button7_13.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button7_13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button7_6
            // 
            this.button7_6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7_6.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button7_6.Location = new System.Drawing.Point(163, 3);
            this.button7_6.Name = "button7_6";
            this.button7_6.Size = new System.Drawing.Size(25, 20);
            this.button7_6.TabIndex = 59;
            this.button7_6.Text = "6";
            this.button7_6.UseVisualStyleBackColor = true;
            this.button7_6.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button7_6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button7_5
            // 
            this.button7_5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7_5.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button7_5.Location = new System.Drawing.Point(132, 3);
            this.button7_5.Name = "button7_5";
            this.button7_5.Size = new System.Drawing.Size(25, 20);
            this.button7_5.TabIndex = 56;
            this.button7_5.Text = "5";
            this.button7_5.UseVisualStyleBackColor = true;
            this.button7_5.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button7_5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button7_12
            // 
            this.button7_12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7_12.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button7_12.Location = new System.Drawing.Point(101, 25);
            this.button7_12.Name = "button7_12";
            this.button7_12.Size = new System.Drawing.Size(25, 20);
            this.button7_12.TabIndex = 65;
            this.button7_12.Text = "12";
            this.button7_12.UseVisualStyleBackColor = true;
            this.button7_12.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button7_12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button7_11
            // 
            this.button7_11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7_11.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button7_11.Location = new System.Drawing.Point(70, 25);
            this.button7_11.Name = "button7_11";
            this.button7_11.Size = new System.Drawing.Size(25, 20);
            this.button7_11.TabIndex = 68;
            this.button7_11.Text = "11";
            this.button7_11.UseVisualStyleBackColor = true;
            this.button7_11.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button7_11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button7_4
            // 
            this.button7_4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7_4.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button7_4.Location = new System.Drawing.Point(101, 3);
            this.button7_4.Name = "button7_4";
            this.button7_4.Size = new System.Drawing.Size(25, 20);
            this.button7_4.TabIndex = 55;
            this.button7_4.Text = "4";
            this.button7_4.UseVisualStyleBackColor = true;
            this.button7_4.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button7_4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button7_10
            // 
            this.button7_10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7_10.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button7_10.Location = new System.Drawing.Point(39, 25);
            this.button7_10.Name = "button7_10";
            this.button7_10.Size = new System.Drawing.Size(25, 20);
            this.button7_10.TabIndex = 67;
            this.button7_10.Text = "10";
            this.button7_10.UseVisualStyleBackColor = true;
            this.button7_10.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button7_10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button7_3
            // 
            this.button7_3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7_3.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button7_3.Location = new System.Drawing.Point(70, 3);
            this.button7_3.Name = "button7_3";
            this.button7_3.Size = new System.Drawing.Size(25, 20);
            this.button7_3.TabIndex = 58;
            this.button7_3.Text = "3";
            this.button7_3.UseVisualStyleBackColor = true;
            this.button7_3.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button7_3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button7_9
            // 
            this.button7_9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7_9.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button7_9.Location = new System.Drawing.Point(8, 25);
            this.button7_9.Name = "button7_9";
            this.button7_9.Size = new System.Drawing.Size(25, 20);
            this.button7_9.TabIndex = 54;
            this.button7_9.Text = "9";
            this.button7_9.UseVisualStyleBackColor = true;
            this.button7_9.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button7_9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button7_2
            // 
            this.button7_2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7_2.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button7_2.Location = new System.Drawing.Point(39, 3);
            this.button7_2.Name = "button7_2";
            this.button7_2.Size = new System.Drawing.Size(25, 20);
            this.button7_2.TabIndex = 57;
            this.button7_2.Text = "2";
            this.button7_2.UseVisualStyleBackColor = true;
            this.button7_2.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button7_2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button7_1
            // 
            this.button7_1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7_1.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button7_1.Location = new System.Drawing.Point(8, 3);
            this.button7_1.Name = "button7_1";
            this.button7_1.Size = new System.Drawing.Size(25, 20);
            this.button7_1.TabIndex = 53;
            this.button7_1.Text = "1";
            this.button7_1.UseVisualStyleBackColor = true;
            this.button7_1.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button7_1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // cmbNumberOfZones7
            // 
            this.cmbNumberOfZones7._AutoSizeMode = ((PopupDialogLib.ComboBoxSizeMode)(ComboBoxSizeMode.GrowAndShrink));
            this.cmbNumberOfZones7._BackgroundMode = ((PopupDialogLib.BackgroundMode)(PopupDialogLib.BackgroundMode.Rainbow));
            this.cmbNumberOfZones7.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbNumberOfZones7.Location = new System.Drawing.Point(571, 667);
            this.cmbNumberOfZones7.Margin = new System.Windows.Forms.Padding(7, 3, 3, 7);
            this.cmbNumberOfZones7.MinimumSize = new System.Drawing.Size(200, 0);
            this.cmbNumberOfZones7.Name = "cmbNumberOfZones7";
            this.cmbNumberOfZones7.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbNumberOfZones7.SelectedIndex = -1;
            this.cmbNumberOfZones7.SelectedItem = null;
            this.cmbNumberOfZones7.Size = new System.Drawing.Size(150, 36);
            this.cmbNumberOfZones7.TabIndex = 99;
            this.cmbNumberOfZones7.Text = "cmbNumberOfZones7";
            this.cmbNumberOfZones7.SelectedIndexChanged += new System.EventHandler(this.Event_cmbNumberOfZones_SelectedIndexChanged);
            // 
            // cmbArrayType7
            // 
            this.cmbArrayType7._AutoSizeMode = ((PopupDialogLib.ComboBoxSizeMode)(ComboBoxSizeMode.GrowAndShrink));
            this.cmbArrayType7._BackgroundMode = ((PopupDialogLib.BackgroundMode)(PopupDialogLib.BackgroundMode.Rainbow));
            this.cmbArrayType7.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbArrayType7.Location = new System.Drawing.Point(331, 667);
            this.cmbArrayType7.Margin = new System.Windows.Forms.Padding(7, 3, 3, 7);
            this.cmbArrayType7.MinimumSize = new System.Drawing.Size(200, 0);
            this.cmbArrayType7.Name = "cmbArrayType7";
            this.cmbArrayType7.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbArrayType7.SelectedIndex = -1;
            this.cmbArrayType7.SelectedItem = null;
            this.cmbArrayType7.Size = new System.Drawing.Size(200, 36);
            this.cmbArrayType7.TabIndex = 98;
            this.cmbArrayType7.Text = "cmbArrayType7";
            this.cmbArrayType7.SelectedIndexChanged += new System.EventHandler(this.Event_cmbArrayType_SelectedIndexChanged);
            // 
            // txtArrayName7
            // 
            this.txtArrayName7.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtArrayName7.Location = new System.Drawing.Point(126, 667);
            this.txtArrayName7.Name = "txtArrayName7";
            this.txtArrayName7.Size = new System.Drawing.Size(145, 36);
            this.txtArrayName7.TabIndex = 97;
            this.txtArrayName7.TextChanged += new System.EventHandler(this.Event_txtArrayName_TextChanged);
            // 
            // panelArrayColors6
            // 
            this.panelArrayColors6._BackgroundMode = ((PopupDialogLib.BackgroundMode)(PopupDialogLib.BackgroundMode.Rainbow));
            this.panelArrayColors6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelArrayColors6.Controls.Add(this.button6_16);
            this.panelArrayColors6.Controls.Add(this.button6_15);
            this.panelArrayColors6.Controls.Add(this.button6_8);
            this.panelArrayColors6.Controls.Add(this.button6_14);
            this.panelArrayColors6.Controls.Add(this.button6_7);
            this.panelArrayColors6.Controls.Add(this.button6_13);
            this.panelArrayColors6.Controls.Add(this.button6_6);
            this.panelArrayColors6.Controls.Add(this.button6_5);
            this.panelArrayColors6.Controls.Add(this.button6_12);
            this.panelArrayColors6.Controls.Add(this.button6_11);
            this.panelArrayColors6.Controls.Add(this.button6_4);
            this.panelArrayColors6.Controls.Add(this.button6_10);
            this.panelArrayColors6.Controls.Add(this.button6_3);
            this.panelArrayColors6.Controls.Add(this.button6_9);
            this.panelArrayColors6.Controls.Add(this.button6_2);
            this.panelArrayColors6.Controls.Add(this.button6_1);
            this.panelArrayColors6.Location = new System.Drawing.Point(823, 584);
            this.panelArrayColors6.Name = "panelArrayColors6";
            this.panelArrayColors6.Size = new System.Drawing.Size(261, 50);
            this.panelArrayColors6.TabIndex = 96;
            this.panelArrayColors6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_panelArrayColors_MouseDown);
            // 
            // button6_16
            // 
            this.button6_16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6_16.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button6_16.Location = new System.Drawing.Point(225, 25);
            this.button6_16.Name = "button6_16";
            this.button6_16.Size = new System.Drawing.Size(25, 20);
            this.button6_16.TabIndex = 63;
            this.button6_16.Text = "16";
            this.button6_16.UseVisualStyleBackColor = true;
            this.button6_16.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button6_16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button6_15
            // 
            this.button6_15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6_15.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button6_15.Location = new System.Drawing.Point(194, 25);
            this.button6_15.Name = "button6_15";
            this.button6_15.Size = new System.Drawing.Size(25, 20);
            this.button6_15.TabIndex = 64;
            this.button6_15.Text = "15";
            this.button6_15.UseVisualStyleBackColor = true;
            this.button6_15.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button6_15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button6_8
            // 
            this.button6_8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6_8.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button6_8.Location = new System.Drawing.Point(225, 3);
            this.button6_8.Name = "button6_8";
            this.button6_8.Size = new System.Drawing.Size(25, 20);
            this.button6_8.TabIndex = 60;
            this.button6_8.Text = "8";
            this.button6_8.UseVisualStyleBackColor = true;
            this.button6_8.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button6_8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button6_14
            // 
            this.button6_14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6_14.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button6_14.Location = new System.Drawing.Point(163, 25);
            this.button6_14.Name = "button6_14";
            this.button6_14.Size = new System.Drawing.Size(25, 20);
            this.button6_14.TabIndex = 62;
            this.button6_14.Text = "14";
            this.button6_14.UseVisualStyleBackColor = true;
            this.button6_14.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button6_14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button6_7
            // 
            this.button6_7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6_7.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button6_7.Location = new System.Drawing.Point(194, 3);
            this.button6_7.Name = "button6_7";
            this.button6_7.Size = new System.Drawing.Size(25, 20);
            this.button6_7.TabIndex = 61;
            this.button6_7.Text = "7";
            this.button6_7.UseVisualStyleBackColor = true;
            this.button6_7.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button6_7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button6_13
            // 
            this.button6_13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6_13.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button6_13.Location = new System.Drawing.Point(132, 25);
            this.button6_13.Name = "button6_13";
            this.button6_13.Size = new System.Drawing.Size(25, 20);
            this.button6_13.TabIndex = 66;
            this.button6_13.Text = "13";
            this.button6_13.UseVisualStyleBackColor = true;
            this.button6_13.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button6_13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button6_6
            // 
            this.button6_6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6_6.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button6_6.Location = new System.Drawing.Point(163, 3);
            this.button6_6.Name = "button6_6";
            this.button6_6.Size = new System.Drawing.Size(25, 20);
            this.button6_6.TabIndex = 59;
            this.button6_6.Text = "6";
            this.button6_6.UseVisualStyleBackColor = true;
            this.button6_6.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button6_6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button6_5
            // 
            this.button6_5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6_5.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button6_5.Location = new System.Drawing.Point(132, 3);
            this.button6_5.Name = "button6_5";
            this.button6_5.Size = new System.Drawing.Size(25, 20);
            this.button6_5.TabIndex = 56;
            this.button6_5.Text = "5";
            this.button6_5.UseVisualStyleBackColor = true;
            this.button6_5.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button6_5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button6_12
            // 
            this.button6_12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6_12.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button6_12.Location = new System.Drawing.Point(101, 25);
            this.button6_12.Name = "button6_12";
            this.button6_12.Size = new System.Drawing.Size(25, 20);
            this.button6_12.TabIndex = 65;
            this.button6_12.Text = "12";
            this.button6_12.UseVisualStyleBackColor = true;
            this.button6_12.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button6_12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button6_11
            // 
            this.button6_11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6_11.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button6_11.Location = new System.Drawing.Point(70, 25);
            this.button6_11.Name = "button6_11";
            this.button6_11.Size = new System.Drawing.Size(25, 20);
            this.button6_11.TabIndex = 68;
            this.button6_11.Text = "11";
            this.button6_11.UseVisualStyleBackColor = true;
            this.button6_11.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button6_11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button6_4
            // 
            this.button6_4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6_4.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button6_4.Location = new System.Drawing.Point(101, 3);
            this.button6_4.Name = "button6_4";
            this.button6_4.Size = new System.Drawing.Size(25, 20);
            this.button6_4.TabIndex = 55;
            this.button6_4.Text = "4";
            this.button6_4.UseVisualStyleBackColor = true;
            this.button6_4.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button6_4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button6_10
            // 
            this.button6_10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6_10.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button6_10.Location = new System.Drawing.Point(39, 25);
            this.button6_10.Name = "button6_10";
            this.button6_10.Size = new System.Drawing.Size(25, 20);
            this.button6_10.TabIndex = 67;
            this.button6_10.Text = "10";
            this.button6_10.UseVisualStyleBackColor = true;
            this.button6_10.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button6_10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button6_3
            // 
            this.button6_3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6_3.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button6_3.Location = new System.Drawing.Point(70, 3);
            this.button6_3.Name = "button6_3";
            this.button6_3.Size = new System.Drawing.Size(25, 20);
            this.button6_3.TabIndex = 58;
            this.button6_3.Text = "3";
            this.button6_3.UseVisualStyleBackColor = true;
            this.button6_3.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button6_3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button6_9
            // 
            this.button6_9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6_9.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button6_9.Location = new System.Drawing.Point(8, 25);
            this.button6_9.Name = "button6_9";
            this.button6_9.Size = new System.Drawing.Size(25, 20);
            this.button6_9.TabIndex = 54;
            this.button6_9.Text = "9";
            this.button6_9.UseVisualStyleBackColor = true;
            this.button6_9.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button6_9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button6_2
            // 
            this.button6_2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6_2.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button6_2.Location = new System.Drawing.Point(39, 3);
            this.button6_2.Name = "button6_2";
            this.button6_2.Size = new System.Drawing.Size(25, 20);
            this.button6_2.TabIndex = 57;
            this.button6_2.Text = "2";
            this.button6_2.UseVisualStyleBackColor = true;
            this.button6_2.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button6_2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button6_1
            // 
            this.button6_1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6_1.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button6_1.Location = new System.Drawing.Point(8, 3);
            this.button6_1.Name = "button6_1";
            this.button6_1.Size = new System.Drawing.Size(25, 20);
            this.button6_1.TabIndex = 53;
            this.button6_1.Text = "1";
            this.button6_1.UseVisualStyleBackColor = true;
            this.button6_1.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button6_1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // cmbNumberOfZones6
            // 
            this.cmbNumberOfZones6._AutoSizeMode = ((PopupDialogLib.ComboBoxSizeMode)(ComboBoxSizeMode.GrowAndShrink));
            this.cmbNumberOfZones6._BackgroundMode = ((PopupDialogLib.BackgroundMode)(PopupDialogLib.BackgroundMode.Rainbow));
            this.cmbNumberOfZones6.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbNumberOfZones6.Location = new System.Drawing.Point(571, 588);
            this.cmbNumberOfZones6.Margin = new System.Windows.Forms.Padding(7, 3, 3, 7);
            this.cmbNumberOfZones6.MinimumSize = new System.Drawing.Size(200, 0);
            this.cmbNumberOfZones6.Name = "cmbNumberOfZones6";
            this.cmbNumberOfZones6.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbNumberOfZones6.SelectedIndex = -1;
            this.cmbNumberOfZones6.SelectedItem = null;
            this.cmbNumberOfZones6.Size = new System.Drawing.Size(150, 36);
            this.cmbNumberOfZones6.TabIndex = 95;
            this.cmbNumberOfZones6.Text = "cmbNumberOfZones6";
            this.cmbNumberOfZones6.SelectedIndexChanged += new System.EventHandler(this.Event_cmbNumberOfZones_SelectedIndexChanged);
            // 
            // cmbArrayType6
            // 
            this.cmbArrayType6._AutoSizeMode = ((PopupDialogLib.ComboBoxSizeMode)(ComboBoxSizeMode.GrowAndShrink));
            this.cmbArrayType6._BackgroundMode = ((PopupDialogLib.BackgroundMode)(PopupDialogLib.BackgroundMode.Rainbow));
            this.cmbArrayType6.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbArrayType6.Location = new System.Drawing.Point(331, 588);
            this.cmbArrayType6.Margin = new System.Windows.Forms.Padding(7, 3, 3, 7);
            this.cmbArrayType6.MinimumSize = new System.Drawing.Size(200, 0);
            this.cmbArrayType6.Name = "cmbArrayType6";
            this.cmbArrayType6.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbArrayType6.SelectedIndex = -1;
            this.cmbArrayType6.SelectedItem = null;
            this.cmbArrayType6.Size = new System.Drawing.Size(200, 36);
            this.cmbArrayType6.TabIndex = 94;
            this.cmbArrayType6.Text = "cmbArrayType6";
            this.cmbArrayType6.SelectedIndexChanged += new System.EventHandler(this.Event_cmbArrayType_SelectedIndexChanged);
            // 
            // txtArrayName6
            // 
            this.txtArrayName6.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtArrayName6.Location = new System.Drawing.Point(126, 588);
            this.txtArrayName6.Name = "txtArrayName6";
            this.txtArrayName6.Size = new System.Drawing.Size(145, 36);
            this.txtArrayName6.TabIndex = 93;
            this.txtArrayName6.TextChanged += new System.EventHandler(this.Event_txtArrayName_TextChanged);
            // 
            // panelArrayColors5
            // 
            this.panelArrayColors5._BackgroundMode = ((PopupDialogLib.BackgroundMode)(PopupDialogLib.BackgroundMode.Rainbow));
            this.panelArrayColors5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelArrayColors5.Controls.Add(this.button5_16);
            this.panelArrayColors5.Controls.Add(this.button5_15);
            this.panelArrayColors5.Controls.Add(this.button5_8);
            this.panelArrayColors5.Controls.Add(this.button5_14);
            this.panelArrayColors5.Controls.Add(this.button5_7);
            this.panelArrayColors5.Controls.Add(this.button5_13);
            this.panelArrayColors5.Controls.Add(this.button5_6);
            this.panelArrayColors5.Controls.Add(this.button5_5);
            this.panelArrayColors5.Controls.Add(this.button5_12);
            this.panelArrayColors5.Controls.Add(this.button5_11);
            this.panelArrayColors5.Controls.Add(this.button5_4);
            this.panelArrayColors5.Controls.Add(this.button5_10);
            this.panelArrayColors5.Controls.Add(this.button5_3);
            this.panelArrayColors5.Controls.Add(this.button5_9);
            this.panelArrayColors5.Controls.Add(this.button5_2);
            this.panelArrayColors5.Controls.Add(this.button5_1);
            this.panelArrayColors5.Location = new System.Drawing.Point(823, 505);
            this.panelArrayColors5.Name = "panelArrayColors5";
            this.panelArrayColors5.Size = new System.Drawing.Size(261, 50);
            this.panelArrayColors5.TabIndex = 92;
            this.panelArrayColors5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_panelArrayColors_MouseDown);
            // 
            // button5_16
            // 
            this.button5_16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5_16.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button5_16.Location = new System.Drawing.Point(225, 25);
            this.button5_16.Name = "button5_16";
            this.button5_16.Size = new System.Drawing.Size(25, 20);
            this.button5_16.TabIndex = 63;
            this.button5_16.Text = "16";
            this.button5_16.UseVisualStyleBackColor = true;
            this.button5_16.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button5_16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button5_15
            // 
            this.button5_15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5_15.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button5_15.Location = new System.Drawing.Point(194, 25);
            this.button5_15.Name = "button5_15";
            this.button5_15.Size = new System.Drawing.Size(25, 20);
            this.button5_15.TabIndex = 64;
            this.button5_15.Text = "15";
            this.button5_15.UseVisualStyleBackColor = true;
            this.button5_15.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button5_15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button5_8
            // 
            this.button5_8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5_8.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button5_8.Location = new System.Drawing.Point(225, 3);
            this.button5_8.Name = "button5_8";
            this.button5_8.Size = new System.Drawing.Size(25, 20);
            this.button5_8.TabIndex = 60;
            this.button5_8.Text = "8";
            this.button5_8.UseVisualStyleBackColor = true;
            this.button5_8.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button5_8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button5_14
            // 
            this.button5_14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5_14.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button5_14.Location = new System.Drawing.Point(163, 25);
            this.button5_14.Name = "button5_14";
            this.button5_14.Size = new System.Drawing.Size(25, 20);
            this.button5_14.TabIndex = 62;
            this.button5_14.Text = "14";
            this.button5_14.UseVisualStyleBackColor = true;
            this.button5_14.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button5_14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button5_7
            // 
            this.button5_7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5_7.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button5_7.Location = new System.Drawing.Point(194, 3);
            this.button5_7.Name = "button5_7";
            this.button5_7.Size = new System.Drawing.Size(25, 20);
            this.button5_7.TabIndex = 61;
            this.button5_7.Text = "7";
            this.button5_7.UseVisualStyleBackColor = true;
            this.button5_7.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button5_7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button5_13
            // 
            this.button5_13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5_13.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button5_13.Location = new System.Drawing.Point(132, 25);
            this.button5_13.Name = "button5_13";
            this.button5_13.Size = new System.Drawing.Size(25, 20);
            this.button5_13.TabIndex = 66;
            this.button5_13.Text = "13";
            this.button5_13.UseVisualStyleBackColor = true;
            this.button5_13.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button5_13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button5_6
            // 
            this.button5_6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5_6.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button5_6.Location = new System.Drawing.Point(163, 3);
            this.button5_6.Name = "button5_6";
            this.button5_6.Size = new System.Drawing.Size(25, 20);
            this.button5_6.TabIndex = 59;
            this.button5_6.Text = "6";
            this.button5_6.UseVisualStyleBackColor = true;
            this.button5_6.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button5_6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button5_5
            // 
            this.button5_5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5_5.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button5_5.Location = new System.Drawing.Point(132, 3);
            this.button5_5.Name = "button5_5";
            this.button5_5.Size = new System.Drawing.Size(25, 20);
            this.button5_5.TabIndex = 56;
            this.button5_5.Text = "5";
            this.button5_5.UseVisualStyleBackColor = true;
            this.button5_5.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button5_5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button5_12
            // 
            this.button5_12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5_12.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button5_12.Location = new System.Drawing.Point(101, 25);
            this.button5_12.Name = "button5_12";
            this.button5_12.Size = new System.Drawing.Size(25, 20);
            this.button5_12.TabIndex = 65;
            this.button5_12.Text = "12";
            this.button5_12.UseVisualStyleBackColor = true;
            this.button5_12.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button5_12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button5_11
            // 
            this.button5_11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5_11.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button5_11.Location = new System.Drawing.Point(70, 25);
            this.button5_11.Name = "button5_11";
            this.button5_11.Size = new System.Drawing.Size(25, 20);
            this.button5_11.TabIndex = 68;
            this.button5_11.Text = "11";
            this.button5_11.UseVisualStyleBackColor = true;
            this.button5_11.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button5_11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button5_4
            // 
            this.button5_4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5_4.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button5_4.Location = new System.Drawing.Point(101, 3);
            this.button5_4.Name = "button5_4";
            this.button5_4.Size = new System.Drawing.Size(25, 20);
            this.button5_4.TabIndex = 55;
            this.button5_4.Text = "4";
            this.button5_4.UseVisualStyleBackColor = true;
            this.button5_4.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button5_4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button5_10
            // 
            this.button5_10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5_10.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button5_10.Location = new System.Drawing.Point(39, 25);
            this.button5_10.Name = "button5_10";
            this.button5_10.Size = new System.Drawing.Size(25, 20);
            this.button5_10.TabIndex = 67;
            this.button5_10.Text = "10";
            this.button5_10.UseVisualStyleBackColor = true;
            this.button5_10.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button5_10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button5_3
            // 
            this.button5_3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5_3.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button5_3.Location = new System.Drawing.Point(70, 3);
            this.button5_3.Name = "button5_3";
            this.button5_3.Size = new System.Drawing.Size(25, 20);
            this.button5_3.TabIndex = 58;
            this.button5_3.Text = "3";
            this.button5_3.UseVisualStyleBackColor = true;
            this.button5_3.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button5_3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button5_9
            // 
            this.button5_9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5_9.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button5_9.Location = new System.Drawing.Point(8, 25);
            this.button5_9.Name = "button5_9";
            this.button5_9.Size = new System.Drawing.Size(25, 20);
            this.button5_9.TabIndex = 54;
            this.button5_9.Text = "9";
            this.button5_9.UseVisualStyleBackColor = true;
            this.button5_9.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button5_9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button5_2
            // 
            this.button5_2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5_2.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button5_2.Location = new System.Drawing.Point(39, 3);
            this.button5_2.Name = "button5_2";
            this.button5_2.Size = new System.Drawing.Size(25, 20);
            this.button5_2.TabIndex = 57;
            this.button5_2.Text = "2";
            this.button5_2.UseVisualStyleBackColor = true;
            this.button5_2.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button5_2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button5_1
            // 
            this.button5_1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5_1.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button5_1.Location = new System.Drawing.Point(8, 3);
            this.button5_1.Name = "button5_1";
            this.button5_1.Size = new System.Drawing.Size(25, 20);
            this.button5_1.TabIndex = 53;
            this.button5_1.Text = "1";
            this.button5_1.UseVisualStyleBackColor = true;
            this.button5_1.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button5_1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // cmbNumberOfZones5
            // 
            this.cmbNumberOfZones5._AutoSizeMode = ((PopupDialogLib.ComboBoxSizeMode)(ComboBoxSizeMode.GrowAndShrink));
            this.cmbNumberOfZones5._BackgroundMode = ((PopupDialogLib.BackgroundMode)(PopupDialogLib.BackgroundMode.Rainbow));
            this.cmbNumberOfZones5.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbNumberOfZones5.Location = new System.Drawing.Point(571, 509);
            this.cmbNumberOfZones5.Margin = new System.Windows.Forms.Padding(7, 3, 3, 7);
            this.cmbNumberOfZones5.MinimumSize = new System.Drawing.Size(200, 0);
            this.cmbNumberOfZones5.Name = "cmbNumberOfZones5";
            this.cmbNumberOfZones5.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbNumberOfZones5.SelectedIndex = -1;
            this.cmbNumberOfZones5.SelectedItem = null;
            this.cmbNumberOfZones5.Size = new System.Drawing.Size(150, 36);
            this.cmbNumberOfZones5.TabIndex = 91;
            this.cmbNumberOfZones5.Text = "cmbNumberOfZones5";
            this.cmbNumberOfZones5.SelectedIndexChanged += new System.EventHandler(this.Event_cmbNumberOfZones_SelectedIndexChanged);
            // 
            // cmbArrayType5
            // 
            this.cmbArrayType5._AutoSizeMode = ((PopupDialogLib.ComboBoxSizeMode)(ComboBoxSizeMode.GrowAndShrink));
            this.cmbArrayType5._BackgroundMode = ((PopupDialogLib.BackgroundMode)(PopupDialogLib.BackgroundMode.Rainbow));
            this.cmbArrayType5.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbArrayType5.Location = new System.Drawing.Point(331, 509);
            this.cmbArrayType5.Margin = new System.Windows.Forms.Padding(7, 3, 3, 7);
            this.cmbArrayType5.MinimumSize = new System.Drawing.Size(200, 0);
            this.cmbArrayType5.Name = "cmbArrayType5";
            this.cmbArrayType5.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbArrayType5.SelectedIndex = -1;
            this.cmbArrayType5.SelectedItem = null;
            this.cmbArrayType5.Size = new System.Drawing.Size(200, 36);
            this.cmbArrayType5.TabIndex = 90;
            this.cmbArrayType5.Text = "cmbArrayType5";
            this.cmbArrayType5.SelectedIndexChanged += new System.EventHandler(this.Event_cmbArrayType_SelectedIndexChanged);
            // 
            // txtArrayName5
            // 
            this.txtArrayName5.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtArrayName5.Location = new System.Drawing.Point(126, 509);
            this.txtArrayName5.Name = "txtArrayName5";
            this.txtArrayName5.Size = new System.Drawing.Size(145, 36);
            this.txtArrayName5.TabIndex = 89;
            this.txtArrayName5.TextChanged += new System.EventHandler(this.Event_txtArrayName_TextChanged);
            // 
            // panelArrayColors4
            // 
            this.panelArrayColors4._BackgroundMode = ((PopupDialogLib.BackgroundMode)(PopupDialogLib.BackgroundMode.Rainbow));
            this.panelArrayColors4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelArrayColors4.Controls.Add(this.button4_16);
            this.panelArrayColors4.Controls.Add(this.button4_15);
            this.panelArrayColors4.Controls.Add(this.button4_8);
            this.panelArrayColors4.Controls.Add(this.button4_14);
            this.panelArrayColors4.Controls.Add(this.button4_7);
            this.panelArrayColors4.Controls.Add(this.button4_13);
            this.panelArrayColors4.Controls.Add(this.button4_6);
            this.panelArrayColors4.Controls.Add(this.button4_5);
            this.panelArrayColors4.Controls.Add(this.button4_12);
            this.panelArrayColors4.Controls.Add(this.button4_11);
            this.panelArrayColors4.Controls.Add(this.button4_4);
            this.panelArrayColors4.Controls.Add(this.button4_10);
            this.panelArrayColors4.Controls.Add(this.button4_3);
            this.panelArrayColors4.Controls.Add(this.button4_9);
            this.panelArrayColors4.Controls.Add(this.button4_2);
            this.panelArrayColors4.Controls.Add(this.button4_1);
            this.panelArrayColors4.Location = new System.Drawing.Point(823, 426);
            this.panelArrayColors4.Name = "panelArrayColors4";
            this.panelArrayColors4.Size = new System.Drawing.Size(261, 50);
            this.panelArrayColors4.TabIndex = 88;
            this.panelArrayColors4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_panelArrayColors_MouseDown);
            // 
            // button4_16
            // 
            this.button4_16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button4_16.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button4_16.Location = new System.Drawing.Point(225, 25);
            this.button4_16.Name = "button4_16";
            this.button4_16.Size = new System.Drawing.Size(25, 20);
            this.button4_16.TabIndex = 63;
            this.button4_16.Text = "16";
            this.button4_16.UseVisualStyleBackColor = true;
            this.button4_16.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button4_16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button4_15
            // 
            this.button4_15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button4_15.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button4_15.Location = new System.Drawing.Point(194, 25);
            this.button4_15.Name = "button4_15";
            this.button4_15.Size = new System.Drawing.Size(25, 20);
            this.button4_15.TabIndex = 64;
            this.button4_15.Text = "15";
            this.button4_15.UseVisualStyleBackColor = true;
            this.button4_15.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button4_15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button4_8
            // 
            this.button4_8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button4_8.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button4_8.Location = new System.Drawing.Point(225, 3);
            this.button4_8.Name = "button4_8";
            this.button4_8.Size = new System.Drawing.Size(25, 20);
            this.button4_8.TabIndex = 60;
            this.button4_8.Text = "8";
            this.button4_8.UseVisualStyleBackColor = true;
            this.button4_8.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button4_8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button4_14
            // 
            this.button4_14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button4_14.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button4_14.Location = new System.Drawing.Point(163, 25);
            this.button4_14.Name = "button4_14";
            this.button4_14.Size = new System.Drawing.Size(25, 20);
            this.button4_14.TabIndex = 62;
            this.button4_14.Text = "14";
            this.button4_14.UseVisualStyleBackColor = true;
            this.button4_14.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button4_14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button4_7
            // 
            this.button4_7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button4_7.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button4_7.Location = new System.Drawing.Point(194, 3);
            this.button4_7.Name = "button4_7";
            this.button4_7.Size = new System.Drawing.Size(25, 20);
        }
    }
}
