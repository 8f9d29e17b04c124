using System.Windows.Forms;
using System.Drawing;
using PopupDialogLib;
using MiscLib;
using Misc.GUI;

namespace Lane_GUI
{
  public partial class FormDiverterInterface : PopupDialogLib.PShadowForm
  {

    void InitializeComponentPart5()
    {
      //
      // tlProductsMeasures
      //
      this.tlProductsMeasures.Controls.Add(this.txtProduct1MaxSpeed9, 7, 2);
      this.tlProductsMeasures.Controls.Add(this.txtProduct1MaxSpeed8, 8, 2);
      this.tlProductsMeasures.Controls.Add(this.txtProduct6EarlyRetraction, 5, 7);
      this.tlProductsMeasures.Controls.Add(this.txtProduct1MaxSpeed7, 9, 2);
      this.tlProductsMeasures.Controls.Add(this.txtProduct1MaxSpeed6, 10, 2);
      this.tlProductsMeasures.Controls.Add(this.txtProduct5EarlyRetraction, 5, 6);
      this.tlProductsMeasures.Controls.Add(this.txtProduct2Distance, 2, 3);
      this.tlProductsMeasures.Controls.Add(this.txtProduct4EarlyExtension, 4, 5);
      this.tlProductsMeasures.Controls.Add(this.txtProduct1MaxSpeed5, 11, 2);
      this.tlProductsMeasures.Controls.Add(this.txtProduct10Distance, 2, 11);
      this.tlProductsMeasures.Controls.Add(this.txtProduct9Distance, 2, 10);
      this.tlProductsMeasures.Controls.Add(this.txtProduct1MaxSpeed4, 12, 2);
      this.tlProductsMeasures.Controls.Add(this.txtProduct1MaxSpeed3, this.EditProductHandleOffset, 2);
      this.tlProductsMeasures.Controls.Add(this.txtProduct2Width, 3, 3);
      this.tlProductsMeasures.Controls.Add(this.txtProduct2EarlyExtension, 4, 3);
      this.tlProductsMeasures.Controls.Add(this.txtProduct5EarlyExtension, 4, 6);
      this.tlProductsMeasures.Controls.Add(this.txtProduct3EarlyExtension, 4, 4);
      this.tlProductsMeasures.Controls.Add(this.txtProduct6Width, 3, 7);
      this.tlProductsMeasures.Controls.Add(this.txtProduct2EarlyRetraction, 5, 3);
      this.tlProductsMeasures.Controls.Add(this.txtProduct2MaxSpeed9, 7, 3);
      this.tlProductsMeasures.Controls.Add(this.txtProduct2MaxSpeed8, 8, 3);
      this.tlProductsMeasures.Controls.Add(this.txtProduct2MaxSpeed7, 9, 3);
      this.tlProductsMeasures.Controls.Add(this.txtProduct2MaxSpeed6, 10, 3);
      this.tlProductsMeasures.Controls.Add(this.txtProduct2MaxSpeed5, 11, 3);
      this.tlProductsMeasures.Controls.Add(this.txtProduct2MaxSpeed4, 12, 3);
      this.tlProductsMeasures.Controls.Add(this.txtProduct2MaxSpeed3, this.EditProductHandleOffset, 3);
      this.tlProductsMeasures.Controls.Add(this.lblProductColDescription, 1, 0);
      this.tlProductsMeasures.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
      this.tlProductsMeasures.Location = new System.Drawing.Point(20, 87);
      this.tlProductsMeasures.Margin = new System.Windows.Forms.Padding(20, 3, 23, 3);
      this.tlProductsMeasures.Name = "tlProductsMeasures";
      this.tlProductsMeasures.RowCount = 14;
      this.tlProductsMeasures.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlProductsMeasures.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlProductsMeasures.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlProductsMeasures.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlProductsMeasures.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlProductsMeasures.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlProductsMeasures.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlProductsMeasures.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlProductsMeasures.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlProductsMeasures.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlProductsMeasures.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlProductsMeasures.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlProductsMeasures.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlProductsMeasures.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlProductsMeasures.Size = new System.Drawing.Size(1246, 622);
      this.tlProductsMeasures.TabIndex = 197;
      //
      // lblProductColMaxSpeedDetails
      //
      this.lblProductColMaxSpeedDetails._AutoAdjustFontSize = true;
      this.lblProductColMaxSpeedDetails._CreateSuspended = SuspendedCreationMode.ExplicitResume;
      this.lblProductColMaxSpeedDetails._LineSkip_em = 0.1F;
      this.lblProductColMaxSpeedDetails._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.lblProductColMaxSpeedDetails.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.tlProductsMeasures.SetColumnSpan(this.lblProductColMaxSpeedDetails, 7);
      this.lblProductColMaxSpeedDetails.Location = new System.Drawing.Point(701, 0);
      this.lblProductColMaxSpeedDetails.Margin = new System.Windows.Forms.Padding(15, 0, 0, 0);
      this.lblProductColMaxSpeedDetails.MinimumSize = new System.Drawing.Size(0, 40);
      this.lblProductColMaxSpeedDetails.Name = "lblProductColMaxSpeedDetails";
      this.lblProductColMaxSpeedDetails.Size = new System.Drawing.Size(545, 40);
      this.lblProductColMaxSpeedDetails.TabIndex = 19;
      this.lblProductColMaxSpeedDetails.TabStop = false;
      this.lblProductColMaxSpeedDetails.Text = "`Max. speed at which (segment) will be used:";
      this.lblProductColMaxSpeedDetails.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      //
      // txtProduct12MaxSpeed3
      //
      this.txtProduct12MaxSpeed3._AutoAdjustFontSize = false;
      this.txtProduct12MaxSpeed3._IsNumber = true;
      this.txtProduct12MaxSpeed3._LineSkip_em = 0.1F;
      this.txtProduct12MaxSpeed3._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct12MaxSpeed3._UseEqualVerticalSpacing = true;
      this.txtProduct12MaxSpeed3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct12MaxSpeed3.Location = new System.Drawing.Point(1171, 581);
      this.txtProduct12MaxSpeed3.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct12MaxSpeed3.Name = "txtProduct12MaxSpeed3";
      this.txtProduct12MaxSpeed3.Size = new System.Drawing.Size(75, 40);
      this.txtProduct12MaxSpeed3.TabIndex = 196;
      this.txtProduct12MaxSpeed3.TabStop = false;
      this.txtProduct12MaxSpeed3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct11MaxSpeed3
      //
      this.txtProduct11MaxSpeed3._AutoAdjustFontSize = false;
      this.txtProduct11MaxSpeed3._IsNumber = true;
      this.txtProduct11MaxSpeed3._LineSkip_em = 0.1F;
      this.txtProduct11MaxSpeed3._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct11MaxSpeed3._UseEqualVerticalSpacing = true;
      this.txtProduct11MaxSpeed3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct11MaxSpeed3.Location = new System.Drawing.Point(1171, 535);
      this.txtProduct11MaxSpeed3.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct11MaxSpeed3.Name = "txtProduct11MaxSpeed3";
      this.txtProduct11MaxSpeed3.Size = new System.Drawing.Size(75, 40);
      this.txtProduct11MaxSpeed3.TabIndex = 195;
      this.txtProduct11MaxSpeed3.TabStop = false;
      this.txtProduct11MaxSpeed3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct9MaxSpeed3
      //
      this.txtProduct9MaxSpeed3._AutoAdjustFontSize = false;
      this.txtProduct9MaxSpeed3._IsNumber = true;
      this.txtProduct9MaxSpeed3._LineSkip_em = 0.1F;
      this.txtProduct9MaxSpeed3._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct9MaxSpeed3._UseEqualVerticalSpacing = true;
      this.txtProduct9MaxSpeed3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct9MaxSpeed3.Location = new System.Drawing.Point(1171, 443);
      this.txtProduct9MaxSpeed3.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct9MaxSpeed3.Name = "txtProduct9MaxSpeed3";
      this.txtProduct9MaxSpeed3.Size = new System.Drawing.Size(75, 40);
      this.txtProduct9MaxSpeed3.TabIndex = 193;
      this.txtProduct9MaxSpeed3.TabStop = false;
      this.txtProduct9MaxSpeed3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct10MaxSpeed3
      //
      this.txtProduct10MaxSpeed3._AutoAdjustFontSize = false;
      this.txtProduct10MaxSpeed3._IsNumber = true;
      this.txtProduct10MaxSpeed3._LineSkip_em = 0.1F;
      this.txtProduct10MaxSpeed3._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct10MaxSpeed3._UseEqualVerticalSpacing = true;
      this.txtProduct10MaxSpeed3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct10MaxSpeed3.Location = new System.Drawing.Point(1171, 489);
      this.txtProduct10MaxSpeed3.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct10MaxSpeed3.Name = "txtProduct10MaxSpeed3";
      this.txtProduct10MaxSpeed3.Size = new System.Drawing.Size(75, 40);
      this.txtProduct10MaxSpeed3.TabIndex = 194;
      this.txtProduct10MaxSpeed3.TabStop = false;
      this.txtProduct10MaxSpeed3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // lblProductRow12
      //
      this.lblProductRow12._AutoAdjustFontSize = false;
      this.lblProductRow12._IsNumber = true;
      this.lblProductRow12._LineSkip_em = 0.1F;
      this.lblProductRow12._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.lblProductRow12._UseEqualVerticalSpacing = true;
      this.lblProductRow12.Location = new System.Drawing.Point(3, 579);
      this.lblProductRow12.Name = "lblProductRow12";
      this.lblProductRow12.Size = new System.Drawing.Size(35, 40);
      this.lblProductRow12.TabIndex = 12;
      this.lblProductRow12.TabStop = false;
      this.lblProductRow12.Text = "`12";
      this.lblProductRow12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct10MaxSpeed4
      //
      this.txtProduct10MaxSpeed4._AutoAdjustFontSize = false;
      this.txtProduct10MaxSpeed4._IsNumber = true;
      this.txtProduct10MaxSpeed4._LineSkip_em = 0.1F;
      this.txtProduct10MaxSpeed4._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct10MaxSpeed4._UseEqualVerticalSpacing = true;
      this.txtProduct10MaxSpeed4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct10MaxSpeed4.Location = new System.Drawing.Point(1091, 489);
      this.txtProduct10MaxSpeed4.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct10MaxSpeed4.Name = "txtProduct10MaxSpeed4";
      this.txtProduct10MaxSpeed4.Size = new System.Drawing.Size(75, 40);
      this.txtProduct10MaxSpeed4.TabIndex = 180;
      this.txtProduct10MaxSpeed4.TabStop = false;
      this.txtProduct10MaxSpeed4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct7MaxSpeed4
      //
      this.txtProduct7MaxSpeed4._AutoAdjustFontSize = false;
      this.txtProduct7MaxSpeed4._IsNumber = true;
      this.txtProduct7MaxSpeed4._LineSkip_em = 0.1F;
      this.txtProduct7MaxSpeed4._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct7MaxSpeed4._UseEqualVerticalSpacing = true;
      this.txtProduct7MaxSpeed4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct7MaxSpeed4.Location = new System.Drawing.Point(1091, 351);
      this.txtProduct7MaxSpeed4.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct7MaxSpeed4.Name = "txtProduct7MaxSpeed4";
      this.txtProduct7MaxSpeed4.Size = new System.Drawing.Size(75, 40);
      this.txtProduct7MaxSpeed4.TabIndex = 177;
      this.txtProduct7MaxSpeed4.TabStop = false;
      this.txtProduct7MaxSpeed4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct7Description
      //
      this.txtProduct7Description._AutoAdjustFontSize = false;
      this.txtProduct7Description._LineSkip_em = 0.1F;
      this.txtProduct7Description._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct7Description._UseEqualVerticalSpacing = true;
      this.txtProduct7Description.Location = new System.Drawing.Point(46, 351);
      this.txtProduct7Description.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct7Description.Name = "txtProduct7Description";
      this.txtProduct7Description.Size = new System.Drawing.Size(200, 40);
      this.txtProduct7Description.TabIndex = 37;
      this.txtProduct7Description.TabStop = false;
      this.txtProduct7Description.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct8MaxSpeed3
      //
      this.txtProduct8MaxSpeed3._AutoAdjustFontSize = false;
      this.txtProduct8MaxSpeed3._IsNumber = true;
      this.txtProduct8MaxSpeed3._LineSkip_em = 0.1F;
      this.txtProduct8MaxSpeed3._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct8MaxSpeed3._UseEqualVerticalSpacing = true;
      this.txtProduct8MaxSpeed3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct8MaxSpeed3.Location = new System.Drawing.Point(1171, 397);
      this.txtProduct8MaxSpeed3.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct8MaxSpeed3.Name = "txtProduct8MaxSpeed3";
      this.txtProduct8MaxSpeed3.Size = new System.Drawing.Size(75, 40);
      this.txtProduct8MaxSpeed3.TabIndex = 192;
      this.txtProduct8MaxSpeed3.TabStop = false;
      this.txtProduct8MaxSpeed3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct7MaxSpeed3
      //
      this.txtProduct7MaxSpeed3._AutoAdjustFontSize = false;
      this.txtProduct7MaxSpeed3._IsNumber = true;
      this.txtProduct7MaxSpeed3._LineSkip_em = 0.1F;
      this.txtProduct7MaxSpeed3._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct7MaxSpeed3._UseEqualVerticalSpacing = true;
      this.txtProduct7MaxSpeed3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct7MaxSpeed3.Location = new System.Drawing.Point(1171, 351);
      this.txtProduct7MaxSpeed3.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct7MaxSpeed3.Name = "txtProduct7MaxSpeed3";
      this.txtProduct7MaxSpeed3.Size = new System.Drawing.Size(75, 40);
      this.txtProduct7MaxSpeed3.TabIndex = 191;
      this.txtProduct7MaxSpeed3.TabStop = false;
      this.txtProduct7MaxSpeed3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct5MaxSpeed5
      //
      this.txtProduct5MaxSpeed5._AutoAdjustFontSize = false;
      this.txtProduct5MaxSpeed5._IsNumber = true;
      this.txtProduct5MaxSpeed5._LineSkip_em = 0.1F;
      this.txtProduct5MaxSpeed5._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct5MaxSpeed5._UseEqualVerticalSpacing = true;
      this.txtProduct5MaxSpeed5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct5MaxSpeed5.Location = new System.Drawing.Point(1011, 259);
      this.txtProduct5MaxSpeed5.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct5MaxSpeed5.Name = "txtProduct5MaxSpeed5";
      this.txtProduct5MaxSpeed5.Size = new System.Drawing.Size(75, 40);
      this.txtProduct5MaxSpeed5.TabIndex = 161;
      this.txtProduct5MaxSpeed5.TabStop = false;
      this.txtProduct5MaxSpeed5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct6MaxSpeed3
      //
      this.txtProduct6MaxSpeed3._AutoAdjustFontSize = false;
      this.txtProduct6MaxSpeed3._IsNumber = true;
      this.txtProduct6MaxSpeed3._LineSkip_em = 0.1F;
      this.txtProduct6MaxSpeed3._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct6MaxSpeed3._UseEqualVerticalSpacing = true;
      this.txtProduct6MaxSpeed3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct6MaxSpeed3.Location = new System.Drawing.Point(1171, 305);
      this.txtProduct6MaxSpeed3.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct6MaxSpeed3.Name = "txtProduct6MaxSpeed3";
      this.txtProduct6MaxSpeed3.Size = new System.Drawing.Size(75, 40);
      this.txtProduct6MaxSpeed3.TabIndex = 190;
      this.txtProduct6MaxSpeed3.TabStop = false;
      this.txtProduct6MaxSpeed3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct5MaxSpeed3
      //
      this.txtProduct5MaxSpeed3._AutoAdjustFontSize = false;
      this.txtProduct5MaxSpeed3._IsNumber = true;
      this.txtProduct5MaxSpeed3._LineSkip_em = 0.1F;
      this.txtProduct5MaxSpeed3._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct5MaxSpeed3._UseEqualVerticalSpacing = true;
      this.txtProduct5MaxSpeed3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct5MaxSpeed3.Location = new System.Drawing.Point(1171, 259);
      this.txtProduct5MaxSpeed3.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct5MaxSpeed3.Name = "txtProduct5MaxSpeed3";
      this.txtProduct5MaxSpeed3.Size = new System.Drawing.Size(75, 40);
      this.txtProduct5MaxSpeed3.TabIndex = 189;
      this.txtProduct5MaxSpeed3.TabStop = false;
      this.txtProduct5MaxSpeed3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // lblProductRow11
      //
      this.lblProductRow11._AutoAdjustFontSize = false;
      this.lblProductRow11._IsNumber = true;
      this.lblProductRow11._LineSkip_em = 0.1F;
      this.lblProductRow11._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.lblProductRow11._UseEqualVerticalSpacing = true;
      this.lblProductRow11.Location = new System.Drawing.Point(3, 533);
      this.lblProductRow11.Name = "lblProductRow11";
      this.lblProductRow11.Size = new System.Drawing.Size(35, 40);
      this.lblProductRow11.TabIndex = 11;
      this.lblProductRow11.TabStop = false;
      this.lblProductRow11.Text = "`11";
      this.lblProductRow11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct3MaxSpeed3
      //
      this.txtProduct3MaxSpeed3._AutoAdjustFontSize = false;
      this.txtProduct3MaxSpeed3._IsNumber = true;
      this.txtProduct3MaxSpeed3._LineSkip_em = 0.1F;
      this.txtProduct3MaxSpeed3._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct3MaxSpeed3._UseEqualVerticalSpacing = true;
      this.txtProduct3MaxSpeed3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct3MaxSpeed3.Location = new System.Drawing.Point(1171, 167);
      this.txtProduct3MaxSpeed3.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct3MaxSpeed3.Name = "txtProduct3MaxSpeed3";
      this.txtProduct3MaxSpeed3.Size = new System.Drawing.Size(75, 40);
      this.txtProduct3MaxSpeed3.TabIndex = 187;
      this.txtProduct3MaxSpeed3.TabStop = false;
      this.txtProduct3MaxSpeed3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct9MaxSpeed4
      //
      this.txtProduct9MaxSpeed4._AutoAdjustFontSize = false;
      this.txtProduct9MaxSpeed4._IsNumber = true;
      this.txtProduct9MaxSpeed4._LineSkip_em = 0.1F;
      this.txtProduct9MaxSpeed4._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct9MaxSpeed4._UseEqualVerticalSpacing = true;
      this.txtProduct9MaxSpeed4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct9MaxSpeed4.Location = new System.Drawing.Point(1091, 443);
      this.txtProduct9MaxSpeed4.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct9MaxSpeed4.Name = "txtProduct9MaxSpeed4";
      this.txtProduct9MaxSpeed4.Size = new System.Drawing.Size(75, 40);
      this.txtProduct9MaxSpeed4.TabIndex = 179;
      this.txtProduct9MaxSpeed4.TabStop = false;
      this.txtProduct9MaxSpeed4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct4MaxSpeed3
      //
      this.txtProduct4MaxSpeed3._AutoAdjustFontSize = false;
      this.txtProduct4MaxSpeed3._IsNumber = true;
      this.txtProduct4MaxSpeed3._LineSkip_em = 0.1F;
      this.txtProduct4MaxSpeed3._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct4MaxSpeed3._UseEqualVerticalSpacing = true;
      this.txtProduct4MaxSpeed3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct4MaxSpeed3.Location = new System.Drawing.Point(1171, 213);
      this.txtProduct4MaxSpeed3.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct4MaxSpeed3.Name = "txtProduct4MaxSpeed3";
      this.txtProduct4MaxSpeed3.Size = new System.Drawing.Size(75, 40);
      this.txtProduct4MaxSpeed3.TabIndex = 188;
      this.txtProduct4MaxSpeed3.TabStop = false;
      this.txtProduct4MaxSpeed3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct12MaxSpeed4
      //
      this.txtProduct12MaxSpeed4._AutoAdjustFontSize = false;
      this.txtProduct12MaxSpeed4._IsNumber = true;
      this.txtProduct12MaxSpeed4._LineSkip_em = 0.1F;
      this.txtProduct12MaxSpeed4._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct12MaxSpeed4._UseEqualVerticalSpacing = true;
      this.txtProduct12MaxSpeed4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct12MaxSpeed4.Location = new System.Drawing.Point(1091, 581);
      this.txtProduct12MaxSpeed4.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct12MaxSpeed4.Name = "txtProduct12MaxSpeed4";
      this.txtProduct12MaxSpeed4.Size = new System.Drawing.Size(75, 40);
      this.txtProduct12MaxSpeed4.TabIndex = 182;
      this.txtProduct12MaxSpeed4.TabStop = false;
      this.txtProduct12MaxSpeed4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct8MaxSpeed4
      //
      this.txtProduct8MaxSpeed4._AutoAdjustFontSize = false;
      this.txtProduct8MaxSpeed4._IsNumber = true;
      this.txtProduct8MaxSpeed4._LineSkip_em = 0.1F;
      this.txtProduct8MaxSpeed4._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct8MaxSpeed4._UseEqualVerticalSpacing = true;
      this.txtProduct8MaxSpeed4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct8MaxSpeed4.Location = new System.Drawing.Point(1091, 397);
      this.txtProduct8MaxSpeed4.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct8MaxSpeed4.Name = "txtProduct8MaxSpeed4";
      this.txtProduct8MaxSpeed4.Size = new System.Drawing.Size(75, 40);
      this.txtProduct8MaxSpeed4.TabIndex = 178;
      this.txtProduct8MaxSpeed4.TabStop = false;
      this.txtProduct8MaxSpeed4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct11MaxSpeed4
      //
      this.txtProduct11MaxSpeed4._AutoAdjustFontSize = false;
      this.txtProduct11MaxSpeed4._IsNumber = true;
      this.txtProduct11MaxSpeed4._LineSkip_em = 0.1F;
      this.txtProduct11MaxSpeed4._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct11MaxSpeed4._UseEqualVerticalSpacing = true;
      this.txtProduct11MaxSpeed4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct11MaxSpeed4.Location = new System.Drawing.Point(1091, 535);
      this.txtProduct11MaxSpeed4.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct11MaxSpeed4.Name = "txtProduct11MaxSpeed4";
      this.txtProduct11MaxSpeed4.Size = new System.Drawing.Size(75, 40);
      this.txtProduct11MaxSpeed4.TabIndex = 181;
      this.txtProduct11MaxSpeed4.TabStop = false;
      this.txtProduct11MaxSpeed4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct9MaxSpeed6
      //
      this.txtProduct9MaxSpeed6._AutoAdjustFontSize = false;
      this.txtProduct9MaxSpeed6._IsNumber = true;
      this.txtProduct9MaxSpeed6._LineSkip_em = 0.1F;
      this.txtProduct9MaxSpeed6._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct9MaxSpeed6._UseEqualVerticalSpacing = true;
      this.txtProduct9MaxSpeed6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct9MaxSpeed6.Location = new System.Drawing.Point(931, 443);
      this.txtProduct9MaxSpeed6.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct9MaxSpeed6.Name = "txtProduct9MaxSpeed6";
      this.txtProduct9MaxSpeed6.Size = new System.Drawing.Size(75, 40);
      this.txtProduct9MaxSpeed6.TabIndex = 151;
      this.txtProduct9MaxSpeed6.TabStop = false;
      this.txtProduct9MaxSpeed6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct5MaxSpeed7
      //
      this.txtProduct5MaxSpeed7._AutoAdjustFontSize = false;
      this.txtProduct5MaxSpeed7._IsNumber = true;
      this.txtProduct5MaxSpeed7._LineSkip_em = 0.1F;
      this.txtProduct5MaxSpeed7._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct5MaxSpeed7._UseEqualVerticalSpacing = true;
      this.txtProduct5MaxSpeed7.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct5MaxSpeed7.Location = new System.Drawing.Point(851, 259);
      this.txtProduct5MaxSpeed7.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct5MaxSpeed7.Name = "txtProduct5MaxSpeed7";
      this.txtProduct5MaxSpeed7.Size = new System.Drawing.Size(75, 40);
      this.txtProduct5MaxSpeed7.TabIndex = 133;
      this.txtProduct5MaxSpeed7.TabStop = false;
      this.txtProduct5MaxSpeed7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // lblProductRow10
      //
      this.lblProductRow10._AutoAdjustFontSize = false;
      this.lblProductRow10._IsNumber = true;
      this.lblProductRow10._LineSkip_em = 0.1F;
      this.lblProductRow10._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.lblProductRow10._UseEqualVerticalSpacing = true;
      this.lblProductRow10.Location = new System.Drawing.Point(3, 487);
      this.lblProductRow10.Name = "lblProductRow10";
      this.lblProductRow10.Size = new System.Drawing.Size(35, 40);
      this.lblProductRow10.TabIndex = 10;
      this.lblProductRow10.TabStop = false;
      this.lblProductRow10.Text = "`10";
      this.lblProductRow10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct6MaxSpeed5
      //
      this.txtProduct6MaxSpeed5._AutoAdjustFontSize = false;
      this.txtProduct6MaxSpeed5._IsNumber = true;
      this.txtProduct6MaxSpeed5._LineSkip_em = 0.1F;
      this.txtProduct6MaxSpeed5._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct6MaxSpeed5._UseEqualVerticalSpacing = true;
      this.txtProduct6MaxSpeed5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct6MaxSpeed5.Location = new System.Drawing.Point(1011, 305);
      this.txtProduct6MaxSpeed5.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct6MaxSpeed5.Name = "txtProduct6MaxSpeed5";
      this.txtProduct6MaxSpeed5.Size = new System.Drawing.Size(75, 40);
      this.txtProduct6MaxSpeed5.TabIndex = 162;
      this.txtProduct6MaxSpeed5.TabStop = false;
      this.txtProduct6MaxSpeed5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct4MaxSpeed8
      //
      this.txtProduct4MaxSpeed8._AutoAdjustFontSize = false;
      this.txtProduct4MaxSpeed8._IsNumber = true;
      this.txtProduct4MaxSpeed8._LineSkip_em = 0.1F;
      this.txtProduct4MaxSpeed8._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct4MaxSpeed8._UseEqualVerticalSpacing = true;
      this.txtProduct4MaxSpeed8.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct4MaxSpeed8.Location = new System.Drawing.Point(771, 213);
      this.txtProduct4MaxSpeed8.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct4MaxSpeed8.Name = "txtProduct4MaxSpeed8";
      this.txtProduct4MaxSpeed8.Size = new System.Drawing.Size(75, 40);
      this.txtProduct4MaxSpeed8.TabIndex = 118;
      this.txtProduct4MaxSpeed8.TabStop = false;
      this.txtProduct4MaxSpeed8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct7MaxSpeed5
      //
      this.txtProduct7MaxSpeed5._AutoAdjustFontSize = false;
      this.txtProduct7MaxSpeed5._IsNumber = true;
      this.txtProduct7MaxSpeed5._LineSkip_em = 0.1F;
      this.txtProduct7MaxSpeed5._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct7MaxSpeed5._UseEqualVerticalSpacing = true;
      this.txtProduct7MaxSpeed5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct7MaxSpeed5.Location = new System.Drawing.Point(1011, 351);
      this.txtProduct7MaxSpeed5.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct7MaxSpeed5.Name = "txtProduct7MaxSpeed5";
      this.txtProduct7MaxSpeed5.Size = new System.Drawing.Size(75, 40);
      this.txtProduct7MaxSpeed5.TabIndex = 163;
      this.txtProduct7MaxSpeed5.TabStop = false;
      this.txtProduct7MaxSpeed5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct8Description
      //
      this.txtProduct8Description._AutoAdjustFontSize = false;
      this.txtProduct8Description._LineSkip_em = 0.1F;
      this.txtProduct8Description._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct8Description._UseEqualVerticalSpacing = true;
      this.txtProduct8Description.Location = new System.Drawing.Point(46, 397);
      this.txtProduct8Description.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct8Description.Name = "txtProduct8Description";
      this.txtProduct8Description.Size = new System.Drawing.Size(200, 40);
      this.txtProduct8Description.TabIndex = 38;
      this.txtProduct8Description.TabStop = false;
      this.txtProduct8Description.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct4Description
      //
      this.txtProduct4Description._AutoAdjustFontSize = false;
      this.txtProduct4Description._LineSkip_em = 0.1F;
      this.txtProduct4Description._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct4Description._UseEqualVerticalSpacing = true;
      this.txtProduct4Description.Location = new System.Drawing.Point(46, 213);
      this.txtProduct4Description.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct4Description.Name = "txtProduct4Description";
      this.txtProduct4Description.Size = new System.Drawing.Size(200, 40);
      this.txtProduct4Description.TabIndex = 34;
      this.txtProduct4Description.TabStop = false;
      this.txtProduct4Description.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct4MaxSpeed4
      //
      this.txtProduct4MaxSpeed4._AutoAdjustFontSize = false;
      this.txtProduct4MaxSpeed4._IsNumber = true;
      this.txtProduct4MaxSpeed4._LineSkip_em = 0.1F;
      this.txtProduct4MaxSpeed4._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct4MaxSpeed4._UseEqualVerticalSpacing = true;
      this.txtProduct4MaxSpeed4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct4MaxSpeed4.Location = new System.Drawing.Point(1091, 213);
      this.txtProduct4MaxSpeed4.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct4MaxSpeed4.Name = "txtProduct4MaxSpeed4";
      this.txtProduct4MaxSpeed4.Size = new System.Drawing.Size(75, 40);
      this.txtProduct4MaxSpeed4.TabIndex = 174;
      this.txtProduct4MaxSpeed4.TabStop = false;
      this.txtProduct4MaxSpeed4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct11MaxSpeed5
      //
      this.txtProduct11MaxSpeed5._AutoAdjustFontSize = false;
      this.txtProduct11MaxSpeed5._IsNumber = true;
      this.txtProduct11MaxSpeed5._LineSkip_em = 0.1F;
      this.txtProduct11MaxSpeed5._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct11MaxSpeed5._UseEqualVerticalSpacing = true;
      this.txtProduct11MaxSpeed5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct11MaxSpeed5.Location = new System.Drawing.Point(1011, 535);
      this.txtProduct11MaxSpeed5.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct11MaxSpeed5.Name = "txtProduct11MaxSpeed5";
      this.txtProduct11MaxSpeed5.Size = new System.Drawing.Size(75, 40);
      this.txtProduct11MaxSpeed5.TabIndex = 167;
      this.txtProduct11MaxSpeed5.TabStop = false;
      this.txtProduct11MaxSpeed5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct5MaxSpeed4
      //
      this.txtProduct5MaxSpeed4._AutoAdjustFontSize = false;
      this.txtProduct5MaxSpeed4._IsNumber = true;
      this.txtProduct5MaxSpeed4._LineSkip_em = 0.1F;
      this.txtProduct5MaxSpeed4._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct5MaxSpeed4._UseEqualVerticalSpacing = true;
      this.txtProduct5MaxSpeed4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct5MaxSpeed4.Location = new System.Drawing.Point(1091, 259);
      this.txtProduct5MaxSpeed4.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct5MaxSpeed4.Name = "txtProduct5MaxSpeed4";
      this.txtProduct5MaxSpeed4.Size = new System.Drawing.Size(75, 40);
      this.txtProduct5MaxSpeed4.TabIndex = 175;
      this.txtProduct5MaxSpeed4.TabStop = false;
      this.txtProduct5MaxSpeed4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct12EarlyRetraction
      //
      this.txtProduct12EarlyRetraction._AutoAdjustFontSize = false;
      this.txtProduct12EarlyRetraction._IsNumber = true;
      this.txtProduct12EarlyRetraction._LineSkip_em = 0.1F;
      this.txtProduct12EarlyRetraction._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct12EarlyRetraction._UseEqualVerticalSpacing = true;
      this.txtProduct12EarlyRetraction.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct12EarlyRetraction.Location = new System.Drawing.Point(591, 581);
      this.txtProduct12EarlyRetraction.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct12EarlyRetraction.Name = "txtProduct12EarlyRetraction";
      this.txtProduct12EarlyRetraction.Size = new System.Drawing.Size(75, 40);
      this.txtProduct12EarlyRetraction.TabIndex = 98;
      this.txtProduct12EarlyRetraction.TabStop = false;
      this.txtProduct12EarlyRetraction.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct6MaxSpeed4
      //
      this.txtProduct6MaxSpeed4._AutoAdjustFontSize = false;
      this.txtProduct6MaxSpeed4._IsNumber = true;
      this.txtProduct6MaxSpeed4._LineSkip_em = 0.1F;
      this.txtProduct6MaxSpeed4._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct6MaxSpeed4._UseEqualVerticalSpacing = true;
      this.txtProduct6MaxSpeed4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct6MaxSpeed4.Location = new System.Drawing.Point(1091, 305);
      this.txtProduct6MaxSpeed4.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct6MaxSpeed4.Name = "txtProduct6MaxSpeed4";
      this.txtProduct6MaxSpeed4.Size = new System.Drawing.Size(75, 40);
      this.txtProduct6MaxSpeed4.TabIndex = 176;
      this.txtProduct6MaxSpeed4.TabStop = false;
      this.txtProduct6MaxSpeed4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct11Description
      //
      this.txtProduct11Description._AutoAdjustFontSize = false;
      this.txtProduct11Description._LineSkip_em = 0.1F;
      this.txtProduct11Description._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct11Description._UseEqualVerticalSpacing = true;
      this.txtProduct11Description.Location = new System.Drawing.Point(46, 535);
      this.txtProduct11Description.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct11Description.Name = "txtProduct11Description";
      this.txtProduct11Description.Size = new System.Drawing.Size(200, 40);
      this.txtProduct11Description.TabIndex = 41;
      this.txtProduct11Description.TabStop = false;
      this.txtProduct11Description.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct9MaxSpeed5
      //
      this.txtProduct9MaxSpeed5._AutoAdjustFontSize = false;
      this.txtProduct9MaxSpeed5._IsNumber = true;
      this.txtProduct9MaxSpeed5._LineSkip_em = 0.1F;
      this.txtProduct9MaxSpeed5._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct9MaxSpeed5._UseEqualVerticalSpacing = true;
      this.txtProduct9MaxSpeed5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct9MaxSpeed5.Location = new System.Drawing.Point(1011, 443);
      this.txtProduct9MaxSpeed5.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct9MaxSpeed5.Name = "txtProduct9MaxSpeed5";
      this.txtProduct9MaxSpeed5.Size = new System.Drawing.Size(75, 40);
      this.txtProduct9MaxSpeed5.TabIndex = 165;
      this.txtProduct9MaxSpeed5.TabStop = false;
      this.txtProduct9MaxSpeed5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct3MaxSpeed6
      //
      this.txtProduct3MaxSpeed6._AutoAdjustFontSize = false;
      this.txtProduct3MaxSpeed6._IsNumber = true;
      this.txtProduct3MaxSpeed6._LineSkip_em = 0.1F;
      this.txtProduct3MaxSpeed6._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct3MaxSpeed6._UseEqualVerticalSpacing = true;
      this.txtProduct3MaxSpeed6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct3MaxSpeed6.Location = new System.Drawing.Point(931, 167);
      this.txtProduct3MaxSpeed6.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct3MaxSpeed6.Name = "txtProduct3MaxSpeed6";
      this.txtProduct3MaxSpeed6.Size = new System.Drawing.Size(75, 40);
      this.txtProduct3MaxSpeed6.TabIndex = 145;
      this.txtProduct3MaxSpeed6.TabStop = false;
      this.txtProduct3MaxSpeed6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct8MaxSpeed5
      //
      this.txtProduct8MaxSpeed5._AutoAdjustFontSize = false;
      this.txtProduct8MaxSpeed5._IsNumber = true;
      this.txtProduct8MaxSpeed5._LineSkip_em = 0.1F;
      this.txtProduct8MaxSpeed5._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct8MaxSpeed5._UseEqualVerticalSpacing = true;
      this.txtProduct8MaxSpeed5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct8MaxSpeed5.Location = new System.Drawing.Point(1011, 397);
      this.txtProduct8MaxSpeed5.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct8MaxSpeed5.Name = "txtProduct8MaxSpeed5";
      this.txtProduct8MaxSpeed5.Size = new System.Drawing.Size(75, 40);
      this.txtProduct8MaxSpeed5.TabIndex = 164;
      this.txtProduct8MaxSpeed5.TabStop = false;
      this.txtProduct8MaxSpeed5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct10Description
      //
      this.txtProduct10Description._AutoAdjustFontSize = false;
      this.txtProduct10Description._LineSkip_em = 0.1F;
      this.txtProduct10Description._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct10Description._UseEqualVerticalSpacing = true;
      this.txtProduct10Description.Location = new System.Drawing.Point(46, 489);
      this.txtProduct10Description.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct10Description.Name = "txtProduct10Description";
      this.txtProduct10Description.Size = new System.Drawing.Size(200, 40);
      this.txtProduct10Description.TabIndex = 40;
      this.txtProduct10Description.TabStop = false;
      this.txtProduct10Description.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct3MaxSpeed4
      //
      this.txtProduct3MaxSpeed4._AutoAdjustFontSize = false;
      this.txtProduct3MaxSpeed4._IsNumber = true;
      this.txtProduct3MaxSpeed4._LineSkip_em = 0.1F;
      this.txtProduct3MaxSpeed4._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct3MaxSpeed4._UseEqualVerticalSpacing = true;
      this.txtProduct3MaxSpeed4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct3MaxSpeed4.Location = new System.Drawing.Point(1091, 167);
      this.txtProduct3MaxSpeed4.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct3MaxSpeed4.Name = "txtProduct3MaxSpeed4";
      this.txtProduct3MaxSpeed4.Size = new System.Drawing.Size(75, 40);
      this.txtProduct3MaxSpeed4.TabIndex = 173;
      this.txtProduct3MaxSpeed4.TabStop = false;
      this.txtProduct3MaxSpeed4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct12MaxSpeed5
      //
      this.txtProduct12MaxSpeed5._AutoAdjustFontSize = false;
      this.txtProduct12MaxSpeed5._IsNumber = true;
      this.txtProduct12MaxSpeed5._LineSkip_em = 0.1F;
      this.txtProduct12MaxSpeed5._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct12MaxSpeed5._UseEqualVerticalSpacing = true;
      this.txtProduct12MaxSpeed5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct12MaxSpeed5.Location = new System.Drawing.Point(1011, 581);
      this.txtProduct12MaxSpeed5.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct12MaxSpeed5.Name = "txtProduct12MaxSpeed5";
      this.txtProduct12MaxSpeed5.Size = new System.Drawing.Size(75, 40);
      this.txtProduct12MaxSpeed5.TabIndex = 168;
      this.txtProduct12MaxSpeed5.TabStop = false;
      this.txtProduct12MaxSpeed5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct10MaxSpeed5
      //
      this.txtProduct10MaxSpeed5._AutoAdjustFontSize = false;
      this.txtProduct10MaxSpeed5._IsNumber = true;
      this.txtProduct10MaxSpeed5._LineSkip_em = 0.1F;
      this.txtProduct10MaxSpeed5._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct10MaxSpeed5._UseEqualVerticalSpacing = true;
      this.txtProduct10MaxSpeed5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct10MaxSpeed5.Location = new System.Drawing.Point(1011, 489);
      this.txtProduct10MaxSpeed5.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct10MaxSpeed5.Name = "txtProduct10MaxSpeed5";
      this.txtProduct10MaxSpeed5.Size = new System.Drawing.Size(75, 40);
      this.txtProduct10MaxSpeed5.TabIndex = 166;
      this.txtProduct10MaxSpeed5.TabStop = false;
      this.txtProduct10MaxSpeed5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct8Width
      //
      this.txtProduct8Width._AutoAdjustFontSize = false;
      this.txtProduct8Width._IsNumber = true;
      this.txtProduct8Width._LineSkip_em = 0.1F;
      this.txtProduct8Width._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct8Width._UseEqualVerticalSpacing = true;
      this.txtProduct8Width.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct8Width.Location = new System.Drawing.Point(353, 397);
      this.txtProduct8Width.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct8Width.Name = "txtProduct8Width";
      this.txtProduct8Width.Size = new System.Drawing.Size(75, 40);
      this.txtProduct8Width.TabIndex = 66;
      this.txtProduct8Width.TabStop = false;
      this.txtProduct8Width.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct12MaxSpeed6
      //
      this.txtProduct12MaxSpeed6._AutoAdjustFontSize = false;
      this.txtProduct12MaxSpeed6._IsNumber = true;
      this.txtProduct12MaxSpeed6._LineSkip_em = 0.1F;
      this.txtProduct12MaxSpeed6._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct12MaxSpeed6._UseEqualVerticalSpacing = true;
      this.txtProduct12MaxSpeed6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct12MaxSpeed6.Location = new System.Drawing.Point(931, 581);
      this.txtProduct12MaxSpeed6.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct12MaxSpeed6.Name = "txtProduct12MaxSpeed6";
      this.txtProduct12MaxSpeed6.Size = new System.Drawing.Size(75, 40);
      this.txtProduct12MaxSpeed6.TabIndex = 154;
      this.txtProduct12MaxSpeed6.TabStop = false;
      this.txtProduct12MaxSpeed6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct8Distance
      //
      this.txtProduct8Distance._AutoAdjustFontSize = false;
      this.txtProduct8Distance._IsNumber = true;
      this.txtProduct8Distance._LineSkip_em = 0.1F;
      this.txtProduct8Distance._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct8Distance._UseEqualVerticalSpacing = true;
      this.txtProduct8Distance.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct8Distance.Location = new System.Drawing.Point(271, 397);
      this.txtProduct8Distance.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct8Distance.Name = "txtProduct8Distance";
      this.txtProduct8Distance.Size = new System.Drawing.Size(75, 40);
      this.txtProduct8Distance.TabIndex = 52;
      this.txtProduct8Distance.TabStop = false;
      this.txtProduct8Distance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct11MaxSpeed8
      //
      this.txtProduct11MaxSpeed8._AutoAdjustFontSize = false;
      this.txtProduct11MaxSpeed8._IsNumber = true;
      this.txtProduct11MaxSpeed8._LineSkip_em = 0.1F;
      this.txtProduct11MaxSpeed8._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct11MaxSpeed8._UseEqualVerticalSpacing = true;
      this.txtProduct11MaxSpeed8.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct11MaxSpeed8.Location = new System.Drawing.Point(771, 535);
      this.txtProduct11MaxSpeed8.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct11MaxSpeed8.Name = "txtProduct11MaxSpeed8";
      this.txtProduct11MaxSpeed8.Size = new System.Drawing.Size(75, 40);
      this.txtProduct11MaxSpeed8.TabIndex = 125;
      this.txtProduct11MaxSpeed8.TabStop = false;
      this.txtProduct11MaxSpeed8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // txtProduct3Distance
      //
      this.txtProduct3Distance._AutoAdjustFontSize = false;
      this.txtProduct3Distance._IsNumber = true;
      this.txtProduct3Distance._LineSkip_em = 0.1F;
      this.txtProduct3Distance._ShowBorderOutline = PopupDialogLib.ShowMode.BorderOutlineAndClear;
      this.txtProduct3Distance._UseEqualVerticalSpacing = true;
      this.txtProduct3Distance.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtProduct3Distance.Location = new System.Drawing.Point(271, 167);
      this.txtProduct3Distance.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
      this.txtProduct3Distance.Name = "txtProduct3Distance";
      this.txtProduct3Distance.Size = new System.Drawing.Size(75, 40);
    }
  }
}
