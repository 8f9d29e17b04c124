using Misc;

namespace Lane_GUI
{
    public partial class FormDiverterInterface
    {
        private void InitializeComponentPart7()
        {
            this.txtProduct4MaxSpeed9._UseEqualVerticalSpacing = true;
            this.txtProduct4MaxSpeed9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct4MaxSpeed9.Location = new System.Drawing.Point(691, 213);
            this.txtProduct4MaxSpeed9.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct4MaxSpeed9.Name = "txtProduct4MaxSpeed9";
            this.txtProduct4MaxSpeed9.Size = new System.Drawing.Size(75, 40);
            this.txtProduct4MaxSpeed9.TabIndex = 104;
            this.txtProduct4MaxSpeed9.TabStop = false;
            this.txtProduct4MaxSpeed9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct9EarlyExtension
            // 
            this.txtProduct9EarlyExtension._AutoAdjustFontSize = false;
            this.txtProduct9EarlyExtension._IsNumber = true;
            this.txtProduct9EarlyExtension._LineSkip_em = 0.1F;
            this.txtProduct9EarlyExtension._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct9EarlyExtension._UseEqualVerticalSpacing = true;
            this.txtProduct9EarlyExtension.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct9EarlyExtension.Location = new System.Drawing.Point(470, 443);
            this.txtProduct9EarlyExtension.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct9EarlyExtension.Name = "txtProduct9EarlyExtension";
            this.txtProduct9EarlyExtension.Size = new System.Drawing.Size(75, 40);
            this.txtProduct9EarlyExtension.TabIndex = 81;
            this.txtProduct9EarlyExtension.TabStop = false;
            this.txtProduct9EarlyExtension.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProductColMaxSpeed3
            // 
            this.lblProductColMaxSpeed3._AutoAdjustFontSize = false;
            this.lblProductColMaxSpeed3._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.lblProductColMaxSpeed3._LineSkip_em = 0.1F;
            this.lblProductColMaxSpeed3._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.lblProductColMaxSpeed3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProductColMaxSpeed3.Location = new System.Drawing.Point(1181, 45);
            this.lblProductColMaxSpeed3.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.lblProductColMaxSpeed3.Name = "lblProductColMaxSpeed3";
            this.lblProductColMaxSpeed3.Size = new System.Drawing.Size(65, 25);
            this.lblProductColMaxSpeed3.TabIndex = 26;
            this.lblProductColMaxSpeed3.TabStop = false;
            this.lblProductColMaxSpeed3.Text = "`(3)";
            this.lblProductColMaxSpeed3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct8MaxSpeed9
            // 
            this.txtProduct8MaxSpeed9._AutoAdjustFontSize = false;
            this.txtProduct8MaxSpeed9._IsNumber = true;
            this.txtProduct8MaxSpeed9._LineSkip_em = 0.1F;
            this.txtProduct8MaxSpeed9._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct8MaxSpeed9._UseEqualVerticalSpacing = true;
            this.txtProduct8MaxSpeed9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct8MaxSpeed9.Location = new System.Drawing.Point(691, 397);
            this.txtProduct8MaxSpeed9.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct8MaxSpeed9.Name = "txtProduct8MaxSpeed9";
            this.txtProduct8MaxSpeed9.Size = new System.Drawing.Size(75, 40);
            this.txtProduct8MaxSpeed9.TabIndex = 108;
            this.txtProduct8MaxSpeed9.TabStop = false;
            this.txtProduct8MaxSpeed9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProductColMaxSpeed4
            // 
            this.lblProductColMaxSpeed4._AutoAdjustFontSize = false;
            this.lblProductColMaxSpeed4._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.lblProductColMaxSpeed4._LineSkip_em = 0.1F;
            this.lblProductColMaxSpeed4._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.lblProductColMaxSpeed4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProductColMaxSpeed4.Location = new System.Drawing.Point(1101, 45);
            this.lblProductColMaxSpeed4.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.lblProductColMaxSpeed4.Name = "lblProductColMaxSpeed4";
            this.lblProductColMaxSpeed4.Size = new System.Drawing.Size(65, 25);
            this.lblProductColMaxSpeed4.TabIndex = 25;
            this.lblProductColMaxSpeed4.TabStop = false;
            this.lblProductColMaxSpeed4.Text = "`(4)";
            this.lblProductColMaxSpeed4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct6Description
            // 
            this.txtProduct6Description._AutoAdjustFontSize = false;
            this.txtProduct6Description._LineSkip_em = 0.1F;
            this.txtProduct6Description._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct6Description._UseEqualVerticalSpacing = true;
            this.txtProduct6Description.Location = new System.Drawing.Point(46, 305);
            this.txtProduct6Description.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct6Description.Name = "txtProduct6Description";
            this.txtProduct6Description.Size = new System.Drawing.Size(200, 40);
            this.txtProduct6Description.TabIndex = 36;
            this.txtProduct6Description.TabStop = false;
            this.txtProduct6Description.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct10EarlyRetraction
            // 
            this.txtProduct10EarlyRetraction._AutoAdjustFontSize = false;
            this.txtProduct10EarlyRetraction._IsNumber = true;
            this.txtProduct10EarlyRetraction._LineSkip_em = 0.1F;
            this.txtProduct10EarlyRetraction._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct10EarlyRetraction._UseEqualVerticalSpacing = true;
            this.txtProduct10EarlyRetraction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct10EarlyRetraction.Location = new System.Drawing.Point(591, 489);
            this.txtProduct10EarlyRetraction.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct10EarlyRetraction.Name = "txtProduct10EarlyRetraction";
            this.txtProduct10EarlyRetraction.Size = new System.Drawing.Size(75, 40);
            this.txtProduct10EarlyRetraction.TabIndex = 96;
            this.txtProduct10EarlyRetraction.TabStop = false;
            this.txtProduct10EarlyRetraction.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct7MaxSpeed8
            // 
            this.txtProduct7MaxSpeed8._AutoAdjustFontSize = false;
            this.txtProduct7MaxSpeed8._IsNumber = true;
            this.txtProduct7MaxSpeed8._LineSkip_em = 0.1F;
            this.txtProduct7MaxSpeed8._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct7MaxSpeed8._UseEqualVerticalSpacing = true;
            this.txtProduct7MaxSpeed8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct7MaxSpeed8.Location = new System.Drawing.Point(771, 351);
            this.txtProduct7MaxSpeed8.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct7MaxSpeed8.Name = "txtProduct7MaxSpeed8";
            this.txtProduct7MaxSpeed8.Size = new System.Drawing.Size(75, 40);
            this.txtProduct7MaxSpeed8.TabIndex = 121;
            this.txtProduct7MaxSpeed8.TabStop = false;
            this.txtProduct7MaxSpeed8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct3EarlyRetraction
            // 
            this.txtProduct3EarlyRetraction._AutoAdjustFontSize = false;
            this.txtProduct3EarlyRetraction._IsNumber = true;
            this.txtProduct3EarlyRetraction._LineSkip_em = 0.1F;
            this.txtProduct3EarlyRetraction._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct3EarlyRetraction._UseEqualVerticalSpacing = true;
            this.txtProduct3EarlyRetraction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct3EarlyRetraction.Location = new System.Drawing.Point(591, 167);
            this.txtProduct3EarlyRetraction.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct3EarlyRetraction.Name = "txtProduct3EarlyRetraction";
            this.txtProduct3EarlyRetraction.Size = new System.Drawing.Size(75, 40);
            this.txtProduct3EarlyRetraction.TabIndex = 89;
            this.txtProduct3EarlyRetraction.TabStop = false;
            this.txtProduct3EarlyRetraction.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct10MaxSpeed9
            // 
            this.txtProduct10MaxSpeed9._AutoAdjustFontSize = false;
            this.txtProduct10MaxSpeed9._IsNumber = true;
            this.txtProduct10MaxSpeed9._LineSkip_em = 0.1F;
            this.txtProduct10MaxSpeed9._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct10MaxSpeed9._UseEqualVerticalSpacing = true;
            this.txtProduct10MaxSpeed9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct10MaxSpeed9.Location = new System.Drawing.Point(691, 489);
            this.txtProduct10MaxSpeed9.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct10MaxSpeed9.Name = "txtProduct10MaxSpeed9";
            this.txtProduct10MaxSpeed9.Size = new System.Drawing.Size(75, 40);
            this.txtProduct10MaxSpeed9.TabIndex = 110;
            this.txtProduct10MaxSpeed9.TabStop = false;
            this.txtProduct10MaxSpeed9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct3MaxSpeed8
            // 
            this.txtProduct3MaxSpeed8._AutoAdjustFontSize = false;
            this.txtProduct3MaxSpeed8._IsNumber = true;
            this.txtProduct3MaxSpeed8._LineSkip_em = 0.1F;
            this.txtProduct3MaxSpeed8._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct3MaxSpeed8._UseEqualVerticalSpacing = true;
            this.txtProduct3MaxSpeed8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct3MaxSpeed8.Location = new System.Drawing.Point(771, 167);
            this.txtProduct3MaxSpeed8.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct3MaxSpeed8.Name = "txtProduct3MaxSpeed8";
            this.txtProduct3MaxSpeed8.Size = new System.Drawing.Size(75, 40);
            this.txtProduct3MaxSpeed8.TabIndex = 117;
            this.txtProduct3MaxSpeed8.TabStop = false;
            this.txtProduct3MaxSpeed8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct6MaxSpeed8
            // 
            this.txtProduct6MaxSpeed8._AutoAdjustFontSize = false;
            this.txtProduct6MaxSpeed8._IsNumber = true;
            this.txtProduct6MaxSpeed8._LineSkip_em = 0.1F;
            this.txtProduct6MaxSpeed8._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct6MaxSpeed8._UseEqualVerticalSpacing = true;
            this.txtProduct6MaxSpeed8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct6MaxSpeed8.Location = new System.Drawing.Point(771, 305);
            this.txtProduct6MaxSpeed8.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct6MaxSpeed8.Name = "txtProduct6MaxSpeed8";
            this.txtProduct6MaxSpeed8.Size = new System.Drawing.Size(75, 40);
            this.txtProduct6MaxSpeed8.TabIndex = 120;
            this.txtProduct6MaxSpeed8.TabStop = false;
            this.txtProduct6MaxSpeed8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct11EarlyExtension
            // 
            this.txtProduct11EarlyExtension._AutoAdjustFontSize = false;
            this.txtProduct11EarlyExtension._IsNumber = true;
            this.txtProduct11EarlyExtension._LineSkip_em = 0.1F;
            this.txtProduct11EarlyExtension._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct11EarlyExtension._UseEqualVerticalSpacing = true;
            this.txtProduct11EarlyExtension.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct11EarlyExtension.Location = new System.Drawing.Point(470, 535);
            this.txtProduct11EarlyExtension.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct11EarlyExtension.Name = "txtProduct11EarlyExtension";
            this.txtProduct11EarlyExtension.Size = new System.Drawing.Size(75, 40);
            this.txtProduct11EarlyExtension.TabIndex = 83;
            this.txtProduct11EarlyExtension.TabStop = false;
            this.txtProduct11EarlyExtension.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProductColMaxSpeed5
            // 
            this.lblProductColMaxSpeed5._AutoAdjustFontSize = false;
            this.lblProductColMaxSpeed5._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.lblProductColMaxSpeed5._LineSkip_em = 0.1F;
            this.lblProductColMaxSpeed5._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.lblProductColMaxSpeed5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProductColMaxSpeed5.Location = new System.Drawing.Point(1021, 45);
            this.lblProductColMaxSpeed5.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.lblProductColMaxSpeed5.Name = "lblProductColMaxSpeed5";
            this.lblProductColMaxSpeed5.Size = new System.Drawing.Size(65, 25);
            this.lblProductColMaxSpeed5.TabIndex = 24;
            this.lblProductColMaxSpeed5.TabStop = false;
            this.lblProductColMaxSpeed5.Text = "`(5)";
            this.lblProductColMaxSpeed5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProductColMaxSpeed6
            // 
            this.lblProductColMaxSpeed6._AutoAdjustFontSize = false;
            this.lblProductColMaxSpeed6._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.lblProductColMaxSpeed6._LineSkip_em = 0.1F;
            this.lblProductColMaxSpeed6._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.lblProductColMaxSpeed6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProductColMaxSpeed6.Location = new System.Drawing.Point(941, 45);
            this.lblProductColMaxSpeed6.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.lblProductColMaxSpeed6.Name = "lblProductColMaxSpeed6";
            this.lblProductColMaxSpeed6.Size = new System.Drawing.Size(65, 25);
            this.lblProductColMaxSpeed6.TabIndex = 23;
            this.lblProductColMaxSpeed6.TabStop = false;
            this.lblProductColMaxSpeed6.Text = "`(6)";
            this.lblProductColMaxSpeed6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProductColMaxSpeed7
            // 
            this.lblProductColMaxSpeed7._AutoAdjustFontSize = false;
            this.lblProductColMaxSpeed7._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.lblProductColMaxSpeed7._LineSkip_em = 0.1F;
            this.lblProductColMaxSpeed7._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.lblProductColMaxSpeed7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProductColMaxSpeed7.Location = new System.Drawing.Point(861, 45);
            this.lblProductColMaxSpeed7.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.lblProductColMaxSpeed7.Name = "lblProductColMaxSpeed7";
            this.lblProductColMaxSpeed7.Size = new System.Drawing.Size(65, 25);
            this.lblProductColMaxSpeed7.TabIndex = 22;
            this.lblProductColMaxSpeed7.TabStop = false;
            this.lblProductColMaxSpeed7.Text = "`(7)";
            this.lblProductColMaxSpeed7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct11EarlyRetraction
            // 
            this.txtProduct11EarlyRetraction._AutoAdjustFontSize = false;
            this.txtProduct11EarlyRetraction._IsNumber = true;
            this.txtProduct11EarlyRetraction._LineSkip_em = 0.1F;
            this.txtProduct11EarlyRetraction._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct11EarlyRetraction._UseEqualVerticalSpacing = true;
            this.txtProduct11EarlyRetraction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct11EarlyRetraction.Location = new System.Drawing.Point(591, 535);
            this.txtProduct11EarlyRetraction.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct11EarlyRetraction.Name = "txtProduct11EarlyRetraction";
            this.txtProduct11EarlyRetraction.Size = new System.Drawing.Size(75, 40);
            this.txtProduct11EarlyRetraction.TabIndex = 97;
            this.txtProduct11EarlyRetraction.TabStop = false;
            this.txtProduct11EarlyRetraction.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct12MaxSpeed9
            // 
            this.txtProduct12MaxSpeed9._AutoAdjustFontSize = false;
            this.txtProduct12MaxSpeed9._IsNumber = true;
            this.txtProduct12MaxSpeed9._LineSkip_em = 0.1F;
            this.txtProduct12MaxSpeed9._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct12MaxSpeed9._UseEqualVerticalSpacing = true;
            this.txtProduct12MaxSpeed9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct12MaxSpeed9.Location = new System.Drawing.Point(691, 581);
            this.txtProduct12MaxSpeed9.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct12MaxSpeed9.Name = "txtProduct12MaxSpeed9";
            this.txtProduct12MaxSpeed9.Size = new System.Drawing.Size(75, 40);
            this.txtProduct12MaxSpeed9.TabIndex = 112;
            this.txtProduct12MaxSpeed9.TabStop = false;
            this.txtProduct12MaxSpeed9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct3MaxSpeed9
            // 
            this.txtProduct3MaxSpeed9._AutoAdjustFontSize = false;
            this.txtProduct3MaxSpeed9._IsNumber = true;
            this.txtProduct3MaxSpeed9._LineSkip_em = 0.1F;
            this.txtProduct3MaxSpeed9._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct3MaxSpeed9._UseEqualVerticalSpacing = true;
            this.txtProduct3MaxSpeed9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct3MaxSpeed9.Location = new System.Drawing.Point(691, 167);
            this.txtProduct3MaxSpeed9.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct3MaxSpeed9.Name = "txtProduct3MaxSpeed9";
            this.txtProduct3MaxSpeed9.Size = new System.Drawing.Size(75, 40);
            this.txtProduct3MaxSpeed9.TabIndex = 103;
            this.txtProduct3MaxSpeed9.TabStop = false;
            this.txtProduct3MaxSpeed9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProductColMaxSpeed8
            // 
            this.lblProductColMaxSpeed8._AutoAdjustFontSize = false;
            this.lblProductColMaxSpeed8._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.lblProductColMaxSpeed8._LineSkip_em = 0.1F;
            this.lblProductColMaxSpeed8._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.lblProductColMaxSpeed8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProductColMaxSpeed8.Location = new System.Drawing.Point(781, 45);
            this.lblProductColMaxSpeed8.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.lblProductColMaxSpeed8.Name = "lblProductColMaxSpeed8";
            this.lblProductColMaxSpeed8.Size = new System.Drawing.Size(65, 25);
            this.lblProductColMaxSpeed8.TabIndex = 21;
            this.lblProductColMaxSpeed8.TabStop = false;
            this.lblProductColMaxSpeed8.Text = "`(8)";
            this.lblProductColMaxSpeed8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct10Width
            // 
            this.txtProduct10Width._AutoAdjustFontSize = false;
            this.txtProduct10Width._IsNumber = true;
            this.txtProduct10Width._LineSkip_em = 0.1F;
            this.txtProduct10Width._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct10Width._UseEqualVerticalSpacing = true;
            this.txtProduct10Width.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct10Width.Location = new System.Drawing.Point(353, 489);
            this.txtProduct10Width.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct10Width.Name = "txtProduct10Width";
            this.txtProduct10Width.Size = new System.Drawing.Size(75, 40);
            this.txtProduct10Width.TabIndex = 68;
            this.txtProduct10Width.TabStop = false;
            this.txtProduct10Width.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProductColMaxSpeed9
            // 
            this.lblProductColMaxSpeed9._AutoAdjustFontSize = false;
            this.lblProductColMaxSpeed9._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.lblProductColMaxSpeed9._LineSkip_em = 0.1F;
            this.lblProductColMaxSpeed9._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.lblProductColMaxSpeed9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProductColMaxSpeed9.Location = new System.Drawing.Point(701, 45);
            this.lblProductColMaxSpeed9.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.lblProductColMaxSpeed9.Name = "lblProductColMaxSpeed9";
            this.lblProductColMaxSpeed9.Size = new System.Drawing.Size(65, 25);
            this.lblProductColMaxSpeed9.TabIndex = 20;
            this.lblProductColMaxSpeed9.TabStop = false;
            this.lblProductColMaxSpeed9.Text = "`(9)";
            this.lblProductColMaxSpeed9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProductColRetraction
            // 
            this.lblProductColRetraction._AutoAdjustFontSize = true;
            this.lblProductColRetraction._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.lblProductColRetraction._LineSkip_em = 0.1F;
            this.lblProductColRetraction._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.lblProductColRetraction._UseEqualVerticalSpacing = true;
            this.lblProductColRetraction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProductColRetraction.AutoSize = true;
            this.lblProductColRetraction.Location = new System.Drawing.Point(560, 0);
            this.lblProductColRetraction.Margin = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.lblProductColRetraction.MaximumSize = new System.Drawing.Size(110, 70);
            this.lblProductColRetraction.MinimumSize = new System.Drawing.Size(0, 70);
            this.lblProductColRetraction.Name = "lblProductColRetraction";
            this.tlProductsMeasures.SetRowSpan(this.lblProductColRetraction, 2);
            this.lblProductColRetraction.Size = new System.Drawing.Size(106, 70);
            this.lblProductColRetraction.TabIndex = 18;
            this.lblProductColRetraction.TabStop = false;
            this.lblProductColRetraction.Text = "`Early Retraction";
            this.lblProductColRetraction.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txtProduct6EarlyExtension
            // 
            this.txtProduct6EarlyExtension._AutoAdjustFontSize = false;
            this.txtProduct6EarlyExtension._IsNumber = true;
            this.txtProduct6EarlyExtension._LineSkip_em = 0.1F;
            this.txtProduct6EarlyExtension._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct6EarlyExtension._UseEqualVerticalSpacing = true;
            this.txtProduct6EarlyExtension.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct6EarlyExtension.Location = new System.Drawing.Point(470, 305);
            this.txtProduct6EarlyExtension.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct6EarlyExtension.Name = "txtProduct6EarlyExtension";
            this.txtProduct6EarlyExtension.Size = new System.Drawing.Size(75, 40);
            this.txtProduct6EarlyExtension.TabIndex = 78;
            this.txtProduct6EarlyExtension.TabStop = false;
            this.txtProduct6EarlyExtension.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProductColExtension
            // 
            this.lblProductColExtension._AutoAdjustFontSize = true;
            this.lblProductColExtension._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.lblProductColExtension._LineSkip_em = 0.1F;
            this.lblProductColExtension._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.lblProductColExtension._UseEqualVerticalSpacing = true;
            this.lblProductColExtension.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProductColExtension.AutoSize = true;
            this.lblProductColExtension.Location = new System.Drawing.Point(443, 0);
            this.lblProductColExtension.Margin = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.lblProductColExtension.MaximumSize = new System.Drawing.Size(110, 70);
            this.lblProductColExtension.MinimumSize = new System.Drawing.Size(0, 70);
            this.lblProductColExtension.Name = "lblProductColExtension";
            this.tlProductsMeasures.SetRowSpan(this.lblProductColExtension, 2);
            this.lblProductColExtension.Size = new System.Drawing.Size(102, 70);
            this.lblProductColExtension.TabIndex = 17;
            this.lblProductColExtension.TabStop = false;
            this.lblProductColExtension.Text = "`Early Extension";
            this.lblProductColExtension.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txtProduct4Width
            // 
            this.txtProduct4Width._AutoAdjustFontSize = false;
            this.txtProduct4Width._IsNumber = true;
            this.txtProduct4Width._LineSkip_em = 0.1F;
            this.txtProduct4Width._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct4Width._UseEqualVerticalSpacing = true;
            this.txtProduct4Width.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct4Width.Location = new System.Drawing.Point(353, 213);
            this.txtProduct4Width.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct4Width.Name = "txtProduct4Width";
            this.txtProduct4Width.Size = new System.Drawing.Size(75, 40);
            this.txtProduct4Width.TabIndex = 62;
            this.txtProduct4Width.TabStop = false;
            this.txtProduct4Width.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProductColWidth
            // 
            this.lblProductColWidth._AutoAdjustFontSize = true;
            this.lblProductColWidth._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.lblProductColWidth._LineSkip_em = 0.1F;
            this.lblProductColWidth._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.lblProductColWidth._UseEqualVerticalSpacing = true;
            this.lblProductColWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProductColWidth.AutoSize = true;
            this.lblProductColWidth.Location = new System.Drawing.Point(361, 0);
            this.lblProductColWidth.Margin = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.lblProductColWidth.MaximumSize = new System.Drawing.Size(110, 70);
            this.lblProductColWidth.MinimumSize = new System.Drawing.Size(0, 70);
            this.lblProductColWidth.Name = "lblProductColWidth";
            this.tlProductsMeasures.SetRowSpan(this.lblProductColWidth, 2);
            this.lblProductColWidth.Size = new System.Drawing.Size(67, 70);
            this.lblProductColWidth.TabIndex = 15;
            this.lblProductColWidth.TabStop = false;
            this.lblProductColWidth.Text = "`Width";
            this.lblProductColWidth.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // lblProductRow2
            // 
            this.lblProductRow2._AutoAdjustFontSize = false;
            this.lblProductRow2._IsNumber = true;
            this.lblProductRow2._LineSkip_em = 0.1F;
            this.lblProductRow2._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.lblProductRow2._UseEqualVerticalSpacing = true;
            this.lblProductRow2.Location = new System.Drawing.Point(3, 119);
            this.lblProductRow2.Name = "lblProductRow2";
            this.lblProductRow2.Size = new System.Drawing.Size(35, 40);
            this.lblProductRow2.TabIndex = 2;
            this.lblProductRow2.TabStop = false;
            this.lblProductRow2.Text = "`2";
            this.lblProductRow2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct2Description
            // 
            this.txtProduct2Description._AutoAdjustFontSize = false;
            this.txtProduct2Description._LineSkip_em = 0.1F;
            this.txtProduct2Description._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct2Description._UseEqualVerticalSpacing = true;
            this.txtProduct2Description.Location = new System.Drawing.Point(46, 121);
            this.txtProduct2Description.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct2Description.Name = "txtProduct2Description";
            this.txtProduct2Description.Size = new System.Drawing.Size(200, 40);
            this.txtProduct2Description.TabIndex = 32;
            this.txtProduct2Description.TabStop = false;
            this.txtProduct2Description.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProductRow1
            // 
            this.lblProductRow1._AutoAdjustFontSize = false;
            this.lblProductRow1._IsNumber = true;
            this.lblProductRow1._LineSkip_em = 0.1F;
            this.lblProductRow1._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.lblProductRow1._UseEqualVerticalSpacing = true;
            this.lblProductRow1.Location = new System.Drawing.Point(3, 73);
            this.lblProductRow1.Name = "lblProductRow1";
            this.lblProductRow1.Size = new System.Drawing.Size(35, 40);
            this.lblProductRow1.TabIndex = 1;
            this.lblProductRow1.TabStop = false;
            this.lblProductRow1.Text = "`1";
            this.lblProductRow1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct11Width
            // 
            this.txtProduct11Width._AutoAdjustFontSize = false;
            this.txtProduct11Width._IsNumber = true;
            this.txtProduct11Width._LineSkip_em = 0.1F;
            this.txtProduct11Width._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct11Width._UseEqualVerticalSpacing = true;
            this.txtProduct11Width.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct11Width.Location = new System.Drawing.Point(353, 535);
            this.txtProduct11Width.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct11Width.Name = "txtProduct11Width";
            this.txtProduct11Width.Size = new System.Drawing.Size(75, 40);
            this.txtProduct11Width.TabIndex = 69;
            this.txtProduct11Width.TabStop = false;
            this.txtProduct11Width.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct7EarlyRetraction
            // 
            this.txtProduct7EarlyRetraction._AutoAdjustFontSize = false;
            this.txtProduct7EarlyRetraction._IsNumber = true;
            this.txtProduct7EarlyRetraction._LineSkip_em = 0.1F;
            this.txtProduct7EarlyRetraction._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct7EarlyRetraction._UseEqualVerticalSpacing = true;
            this.txtProduct7EarlyRetraction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct7EarlyRetraction.Location = new System.Drawing.Point(591, 351);
            this.txtProduct7EarlyRetraction.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct7EarlyRetraction.Name = "txtProduct7EarlyRetraction";
            this.txtProduct7EarlyRetraction.Size = new System.Drawing.Size(75, 40);
            this.txtProduct7EarlyRetraction.TabIndex = 93;
            this.txtProduct7EarlyRetraction.TabStop = false;
            this.txtProduct7EarlyRetraction.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct6Distance
            // 
            this.txtProduct6Distance._AutoAdjustFontSize = false;
            this.txtProduct6Distance._IsNumber = true;
            this.txtProduct6Distance._LineSkip_em = 0.1F;
            this.txtProduct6Distance._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct6Distance._UseEqualVerticalSpacing = true;
            this.txtProduct6Distance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct6Distance.Location = new System.Drawing.Point(271, 305);
            this.txtProduct6Distance.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct6Distance.Name = "txtProduct6Distance";
            this.txtProduct6Distance.Size = new System.Drawing.Size(75, 40);
            this.txtProduct6Distance.TabIndex = 50;
            this.txtProduct6Distance.TabStop = false;
            this.txtProduct6Distance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProductColDistance
            // 
            this.lblProductColDistance._AutoAdjustFontSize = true;
            this.lblProductColDistance._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.lblProductColDistance._LineSkip_em = 0.1F;
            this.lblProductColDistance._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.lblProductColDistance._UseEqualVerticalSpacing = true;
            this.lblProductColDistance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProductColDistance.AutoSize = true;
            this.lblProductColDistance.Location = new System.Drawing.Point(246, 0);
            this.lblProductColDistance.Margin = new System.Windows.Forms.Padding(0);
            this.lblProductColDistance.MaximumSize = new System.Drawing.Size(110, 70);
            this.lblProductColDistance.MinimumSize = new System.Drawing.Size(0, 70);
            this.lblProductColDistance.Name = "lblProductColDistance";
            this.tlProductsMeasures.SetRowSpan(this.lblProductColDistance, 2);
            this.lblProductColDistance.Size = new System.Drawing.Size(100, 70);
            this.lblProductColDistance.TabIndex = 14;
            this.lblProductColDistance.TabStop = false;
            this.lblProductColDistance.Text = "`Distance";
            this.lblProductColDistance.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txtProduct1Distance
            // 
            this.txtProduct1Distance._AutoAdjustFontSize = false;
            this.txtProduct1Distance._IsNumber = true;
            this.txtProduct1Distance._LineSkip_em = 0.1F;
            this.txtProduct1Distance._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct1Distance._UseEqualVerticalSpacing = true;
            this.txtProduct1Distance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct1Distance.Location = new System.Drawing.Point(271, 75);
            this.txtProduct1Distance.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct1Distance.Name = "txtProduct1Distance";
            this.txtProduct1Distance.Size = new System.Drawing.Size(75, 40);
            this.txtProduct1Distance.TabIndex = 45;
            this.txtProduct1Distance.TabStop = false;
            this.txtProduct1Distance.Text = "`128";
            this.txtProduct1Distance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct1Description
            // 
            this.txtProduct1Description._AutoAdjustFontSize = false;
            this.txtProduct1Description._LineSkip_em = 0.1F;
            this.txtProduct1Description._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct1Description._UseEqualVerticalSpacing = true;
            this.txtProduct1Description.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct1Description.Location = new System.Drawing.Point(46, 75);
            this.txtProduct1Description.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct1Description.Name = "txtProduct1Description";
            this.txtProduct1Description.Size = new System.Drawing.Size(200, 40);
            this.txtProduct1Description.TabIndex = 31;
            this.txtProduct1Description.TabStop = false;
            this.txtProduct1Description.Text = "`500 ml";
            this.txtProduct1Description.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct1Width
            // 
            this.txtProduct1Width._AutoAdjustFontSize = false;
            this.txtProduct1Width._IsNumber = true;
            this.txtProduct1Width._LineSkip_em = 0.1F;
            this.txtProduct1Width._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct1Width._UseEqualVerticalSpacing = true;
            this.txtProduct1Width.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct1Width.Location = new System.Drawing.Point(353, 75);
            this.txtProduct1Width.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct1Width.Name = "txtProduct1Width";
            this.txtProduct1Width.Size = new System.Drawing.Size(75, 40);
            this.txtProduct1Width.TabIndex = 59;
            this.txtProduct1Width.TabStop = false;
            this.txtProduct1Width.Text = "`32";
            this.txtProduct1Width.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct1EarlyExtension
            // 
            this.txtProduct1EarlyExtension._AutoAdjustFontSize = false;
            this.txtProduct1EarlyExtension._IsNumber = true;
            this.txtProduct1EarlyExtension._LineSkip_em = 0.1F;
            this.txtProduct1EarlyExtension._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct1EarlyExtension._UseEqualVerticalSpacing = true;
            this.txtProduct1EarlyExtension.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct1EarlyExtension.Location = new System.Drawing.Point(470, 75);
            this.txtProduct1EarlyExtension.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct1EarlyExtension.Name = "txtProduct1EarlyExtension";
            this.txtProduct1EarlyExtension.Size = new System.Drawing.Size(75, 40);
            this.txtProduct1EarlyExtension.TabIndex = 73;
            this.txtProduct1EarlyExtension.TabStop = false;
            this.txtProduct1EarlyExtension.Text = "`3";
            this.txtProduct1EarlyExtension.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct7EarlyExtension
            // 
            this.txtProduct7EarlyExtension._AutoAdjustFontSize = false;
            this.txtProduct7EarlyExtension._IsNumber = true;
            this.txtProduct7EarlyExtension._LineSkip_em = 0.1F;
            this.txtProduct7EarlyExtension._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct7EarlyExtension._UseEqualVerticalSpacing = true;
            this.txtProduct7EarlyExtension.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct7EarlyExtension.Location = new System.Drawing.Point(470, 351);
            this.txtProduct7EarlyExtension.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct7EarlyExtension.Name = "txtProduct7EarlyExtension";
            this.txtProduct7EarlyExtension.Size = new System.Drawing.Size(75, 40);
            this.txtProduct7EarlyExtension.TabIndex = 79;
            this.txtProduct7EarlyExtension.TabStop = false;
            this.txtProduct7EarlyExtension.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct7Width
            // 
            this.txtProduct7Width._AutoAdjustFontSize = false;
            this.txtProduct7Width._IsNumber = true;
            this.txtProduct7Width._LineSkip_em = 0.1F;
            this.txtProduct7Width._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct7Width._UseEqualVerticalSpacing = true;
            this.txtProduct7Width.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct7Width.Location = new System.Drawing.Point(353, 351);
            this.txtProduct7Width.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct7Width.Name = "txtProduct7Width";
            this.txtProduct7Width.Size = new System.Drawing.Size(75, 40);
            this.txtProduct7Width.TabIndex = 65;
            this.txtProduct7Width.TabStop = false;
            this.txtProduct7Width.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct12Width
            // 
            this.txtProduct12Width._AutoAdjustFontSize = false;
            this.txtProduct12Width._IsNumber = true;
            this.txtProduct12Width._LineSkip_em = 0.1F;
            this.txtProduct12Width._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct12Width._UseEqualVerticalSpacing = true;
            this.txtProduct12Width.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct12Width.Location = new System.Drawing.Point(353, 581);
            this.txtProduct12Width.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct12Width.Name = "txtProduct12Width";
            this.txtProduct12Width.Size = new System.Drawing.Size(75, 40);
            this.txtProduct12Width.TabIndex = 70;
            this.txtProduct12Width.TabStop = false;
            this.txtProduct12Width.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct1EarlyRetraction
            // 
            this.txtProduct1EarlyRetraction._AutoAdjustFontSize = false;
            this.txtProduct1EarlyRetraction._IsNumber = true;
            this.txtProduct1EarlyRetraction._LineSkip_em = 0.1F;
            this.txtProduct1EarlyRetraction._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct1EarlyRetraction._UseEqualVerticalSpacing = true;
            this.txtProduct1EarlyRetraction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct1EarlyRetraction.Location = new System.Drawing.Point(591, 75);
            this.txtProduct1EarlyRetraction.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct1EarlyRetraction.Name = "txtProduct1EarlyRetraction";
            this.txtProduct1EarlyRetraction.Size = new System.Drawing.Size(75, 40);
            this.txtProduct1EarlyRetraction.TabIndex = 87;
            this.txtProduct1EarlyRetraction.TabStop = false;
            this.txtProduct1EarlyRetraction.Text = "`2";
            this.txtProduct1EarlyRetraction.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct1MaxSpeed9
            // 
            this.txtProduct1MaxSpeed9._AutoAdjustFontSize = false;
            this.txtProduct1MaxSpeed9._IsNumber = true;
            this.txtProduct1MaxSpeed9._LineSkip_em = 0.1F;
            this.txtProduct1MaxSpeed9._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct1MaxSpeed9._UseEqualVerticalSpacing = true;
            this.txtProduct1MaxSpeed9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct1MaxSpeed9.Location = new System.Drawing.Point(691, 75);
            this.txtProduct1MaxSpeed9.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct1MaxSpeed9.Name = "txtProduct1MaxSpeed9";
            this.txtProduct1MaxSpeed9.Size = new System.Drawing.Size(75, 40);
            this.txtProduct1MaxSpeed9.TabIndex = 101;
            this.txtProduct1MaxSpeed9.TabStop = false;
            this.txtProduct1MaxSpeed9.Text = "`123.4";
            this.txtProduct1MaxSpeed9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct1MaxSpeed8
            // 
            this.txtProduct1MaxSpeed8._AutoAdjustFontSize = false;
            this.txtProduct1MaxSpeed8._IsNumber = true;
            this.txtProduct1MaxSpeed8._LineSkip_em = 0.1F;
            this.txtProduct1MaxSpeed8._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct1MaxSpeed8._UseEqualVerticalSpacing = true;
            this.txtProduct1MaxSpeed8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct1MaxSpeed8.Location = new System.Drawing.Point(771, 75);
            this.txtProduct1MaxSpeed8.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct1MaxSpeed8.Name = "txtProduct1MaxSpeed8";
            this.txtProduct1MaxSpeed8.Size = new System.Drawing.Size(75, 40);
            this.txtProduct1MaxSpeed8.TabIndex = 115;
            this.txtProduct1MaxSpeed8.TabStop = false;
            this.txtProduct1MaxSpeed8.Text = "`123.4";
            this.txtProduct1MaxSpeed8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct6EarlyRetraction
            // 
            this.txtProduct6EarlyRetraction._AutoAdjustFontSize = false;
            this.txtProduct6EarlyRetraction._IsNumber = true;
            this.txtProduct6EarlyRetraction._LineSkip_em = 0.1F;
            this.txtProduct6EarlyRetraction._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct6EarlyRetraction._UseEqualVerticalSpacing = true;
            this.txtProduct6EarlyRetraction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct6EarlyRetraction.Location = new System.Drawing.Point(591, 305);
            this.txtProduct6EarlyRetraction.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct6EarlyRetraction.Name = "txtProduct6EarlyRetraction";
            this.txtProduct6EarlyRetraction.Size = new System.Drawing.Size(75, 40);
            this.txtProduct6EarlyRetraction.TabIndex = 92;
            this.txtProduct6EarlyRetraction.TabStop = false;
            this.txtProduct6EarlyRetraction.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct1MaxSpeed7
            // 
            this.txtProduct1MaxSpeed7._AutoAdjustFontSize = false;
            this.txtProduct1MaxSpeed7._IsNumber = true;
            this.txtProduct1MaxSpeed7._LineSkip_em = 0.1F;
            this.txtProduct1MaxSpeed7._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct1MaxSpeed7._UseEqualVerticalSpacing = true;
            this.txtProduct1MaxSpeed7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct1MaxSpeed7.Location = new System.Drawing.Point(851, 75);
            this.txtProduct1MaxSpeed7.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct1MaxSpeed7.Name = "txtProduct1MaxSpeed7";
            this.txtProduct1MaxSpeed7.Size = new System.Drawing.Size(75, 40);
            this.txtProduct1MaxSpeed7.TabIndex = 129;
            this.txtProduct1MaxSpeed7.TabStop = false;
            this.txtProduct1MaxSpeed7.Text = "`123.4";
            this.txtProduct1MaxSpeed7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct1MaxSpeed6
            // 
            this.txtProduct1MaxSpeed6._AutoAdjustFontSize = false;
            this.txtProduct1MaxSpeed6._IsNumber = true;
            this.txtProduct1MaxSpeed6._LineSkip_em = 0.1F;
            this.txtProduct1MaxSpeed6._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct1MaxSpeed6._UseEqualVerticalSpacing = true;
            this.txtProduct1MaxSpeed6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct1MaxSpeed6.Location = new System.Drawing.Point(931, 75);
            this.txtProduct1MaxSpeed6.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct1MaxSpeed6.Name = "txtProduct1MaxSpeed6";
            this.txtProduct1MaxSpeed6.Size = new System.Drawing.Size(75, 40);
            this.txtProduct1MaxSpeed6.TabIndex = 143;
            this.txtProduct1MaxSpeed6.TabStop = false;
            this.txtProduct1MaxSpeed6.Text = "`123.4";
            this.txtProduct1MaxSpeed6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct5EarlyRetraction
            // 
            this.txtProduct5EarlyRetraction._AutoAdjustFontSize = false;
            this.txtProduct5EarlyRetraction._IsNumber = true;
            this.txtProduct5EarlyRetraction._LineSkip_em = 0.1F;
            this.txtProduct5EarlyRetraction._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct5EarlyRetraction._UseEqualVerticalSpacing = true;
            this.txtProduct5EarlyRetraction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct5EarlyRetraction.Location = new System.Drawing.Point(591, 259);
            this.txtProduct5EarlyRetraction.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct5EarlyRetraction.Name = "txtProduct5EarlyRetraction";
            this.txtProduct5EarlyRetraction.Size = new System.Drawing.Size(75, 40);
            this.txtProduct5EarlyRetraction.TabIndex = 91;
            this.txtProduct5EarlyRetraction.TabStop = false;
            this.txtProduct5EarlyRetraction.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct2Distance
            // 
            this.txtProduct2Distance._AutoAdjustFontSize = false;
            this.txtProduct2Distance._IsNumber = true;
            this.txtProduct2Distance._LineSkip_em = 0.1F;
            this.txtProduct2Distance._ShowBorderOutline = PopupDialogLib.ShowMode.OuterBorderAndLine;
            this.txtProduct2Distance._UseEqualVerticalSpacing = true;
            this.txtProduct2Distance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduct2Distance.Location = new System.Drawing.Point(271, 121);
            this.txtProduct2Distance.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.txtProduct2Distance.Name = "txtProduct2Distance";
            this.txtProduct2Distance.Size = new System.Drawing.Size(75, 40);
        }
    }
}
