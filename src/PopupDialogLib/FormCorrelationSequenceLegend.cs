/*
 * Shows an annotated picture of a correlation sequence with a numbered legend table beneath it, in
 * a form that is not resizable. The constructor records the multi-zone choice, builds the designer
 * controls and fills the legend through SetText and ReSetText. OnLoad then runs DoLayout, which
 * sizes the picture, stacks the legend under it and places the form on screen. The legend is
 * filled before OnLoad, so DoLayout can read the legend's Bottom edge.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;


using Misc;
using Misc.Exceptions;
using Misc.GUI;
using Selmerix.Localization;



namespace PopupDialogLib
{
	public partial class FormCorrelationSequenceLegend : PShadowForm
	{
#region fields
        /// <summary>
        /// Cleared in SetText and read only by GetText; ReSetText builds its legend without it.
        /// </summary>
        readonly StrDict
            m_text = new StrDict();
        /// <summary>
        /// Fixed at construction; when true, ReSetText appends extra explanatory rows to the
        /// legend.
        /// </summary>
        readonly bool m_isMultiZone;

#endregion

		/// <summary>
		/// To satisfy the Visual Form Designer.
		/// </summary>
		FormCorrelationSequenceLegend() { }

        public FormCorrelationSequenceLegend(bool isMultiZone)
        {
            m_isMultiZone = isMultiZone;

            // Must run before SetText, because ReSetText calls SetMsg on ucTTLegend, which is
            // created here.
            InitializeComponent();

            SetText();


            // Demo how FormCorrelationSequenceLegend uses Misc.GUI.MoveHandle:
            new MoveHandle( (Control)picAnnotatedGraph, Color.Red );

        }//end constructor


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            DoLayout();

        } //end OnLoad()



        void DoLayout()
        {
            // Because form is not resizable, set the picture to its preferred size:
            picAnnotatedGraph.SizeMode = PictureBoxSizeMode.AutoSize;

            // Form width and height required by moved Picturebox, the control buttons, and padding:
            int requiredWidth, formWidth, formHeight;
            // For example, with zero form padding, picture margins of 23 and 25 and a picture 866
            // wide, requiredWidth = 0 + 23 + 866 + 25 + 0 = 914.
            requiredWidth = Padding.Left + picAnnotatedGraph.Margin.Left + picAnnotatedGraph.Width + picAnnotatedGraph.Margin.Right + Padding.Right;

            // Starts from the current size; the width only ever grows, while the height is
            // replaced below.
            formWidth = Width;
            formHeight = Height;


            // Don't shrink this form:
            if(formWidth < requiredWidth)
                formWidth = requiredWidth;

            // If the picture ends at 131 with no bottom margin, the legend's top margin of 3 puts
            // it at 134.
            ucTTLegend.Top = picAnnotatedGraph.Bottom + picAnnotatedGraph.Margin.Bottom + ucTTLegend.Margin.Top;


            // Shrink this form down to required height:
            formHeight = ucTTLegend.Bottom + ucTTLegend.Margin.Bottom + Padding.Bottom;

            // And move it on-screen:
            LayoutHelper.PlaceOnScreen(this, formWidth, formHeight);

        }// end DoLayout()

        #region language and localization

        void SetText()
        {
            // Setting up StrDict required for GetText... methods
            m_text.Clear();

            ReSetText();

        }//end SetText()


        void ReSetText()
        {
            TableMsg msg = new TableMsg("main");

            // The six items are numbered 1 to 6 of 6. The first row holds items 1 to 3, each
            // followed by a half-width column spacer.
            msg.Add( SeparatorMsg.NumberWithHyphen(1, 6) );
            msg.AddColumnSpacer(0.5f);
            msg.Add( Msg.F(Str.Normal_correlation_.Legend) );
            msg.AddColumnSpacer(0.5f);
            msg.Add( SeparatorMsg.NumberWithHyphen(2, 6) );
            msg.AddColumnSpacer(0.5f);
            msg.Add( Msg.F(Str.A_gap_in_correlation_.Legend) );
            msg.AddColumnSpacer(0.5f);

            msg.Add( SeparatorMsg.NumberWithHyphen(3, 6) );
            msg.AddColumnSpacer(0.5f);
            msg.Add( Msg.F(Str.A_marker_every_10_parts_.CorrelationLegend) );

            msg.NextRow();

            // The second row lists items 4 to 6, with Skip calls where the first row used spacers.
            msg.Add( SeparatorMsg.NumberWithHyphen(4, 6) );
            msg.Skip();
            msg.Add( Msg.S(Str.Highlights_the_selected_part_.CorrelationLegend) );

            msg.Skip();
            msg.Add( SeparatorMsg.NumberWithHyphen(5, 6) );
            msg.Skip();
            msg.Add( Msg.S(Str.A_duplicate_in_correlation_.Legend) );

            msg.Skip();
            msg.Add( SeparatorMsg.NumberWithHyphen(6, 6) );
            msg.Skip();
            msg.Add( Msg.S(Str.Points_to_the_last_part_that_arrived_.CorrelationLegend) );

            msg.NextRow();

            if( m_isMultiZone )
            {
                // Below a full-width line, numbers 2 and 5 are reused to give further readings of
                // the gap and duplicate markers.
                msg.AddRemainingRow( LineSeparatorMsg.FullWidth );

                msg.Add( SeparatorMsg.NumberWithHyphen(2, 6) );
                msg.Skip();
                msg.AddRemainingRow( Msg.S(Str.A_part_may_have_been_removed_.CorrelationLegend) );

                msg.Add( SeparatorMsg.NumberWithHyphen(5, 6) );
                msg.Skip();
                msg.AddRemainingRow( Msg.S(Str.A_part_may_have_been_added_.CorrelationLegend) );
            }

            // The table is completed before it is handed to the legend control.
            msg.Complete();

            ucTTLegend.SetMsg( msg );

        }// end ReSetText()


        string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }// end GetText()

#endregion

    }//end class FormCorrelationSequenceLegend
}
