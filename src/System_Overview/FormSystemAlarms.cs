// The alarms listed at the time, shown by the overview's Alarms button: the lanes in alarm and the
// system's UPS and temperature alarms.
using System;
using System.Drawing;
using System.Windows.Forms;
using PopupDialogLib;
using Selmerix.Localization;

namespace System_Overview
{
    public class FormSystemAlarms : PShadowForm
    {
        readonly ListBox lstAlarms = new ListBox();
        readonly Button btnClose = new Button();

        public FormSystemAlarms()
        {
            Text = Msg.F_Caps(Str.Alarm.Notify).ToTranslatedString();
            ClientSize = new Size(480, 320);
            StartPosition = FormStartPosition.CenterParent;
            lstAlarms.SetBounds(12, 12, 456, 260);
            btnClose.SetBounds(368, 282, 100, 28);
            btnClose.Text = "OK";
            btnClose.DialogResult = DialogResult.OK;
            Controls.AddRange(new Control[] { lstAlarms, btnClose });
            AcceptButton = btnClose;
            foreach (string alarm in Program.MainForm.GetAlarms())
                lstAlarms.Items.Add(alarm);
        }
    }
}
