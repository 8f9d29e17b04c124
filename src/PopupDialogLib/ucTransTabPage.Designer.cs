using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.Windows.Forms;
using System.Drawing.Design;

namespace PopupDialogLib {

    class BehaviorButtonClick : Behavior {
        private readonly DesignUcTransTabControl m_designer;

        ucTransTabControl Control {
            get {
                return (ucTransTabControl)m_designer.Component;
            }
        }

        public BehaviorButtonClick(DesignUcTransTabControl designer) {
            m_designer = designer;
        }

        public override bool OnMouseDown(Glyph g, MouseButtons button, Point mouseLoc) {
            if (button == MouseButtons.Left) {
                Point screenPoint = m_designer.BehaviorService.AdornerWindowPointToScreen(mouseLoc);
                Point clientPoint = Control.PointToClient(screenPoint);
                int buttonIndex = Control.TabButtonForPoint(clientPoint);
                bool invalidate = false;
                if (buttonIndex >= 0) {
                    invalidate = (Control.TabPages.SelectedIndex != buttonIndex);
                    Control.TabPages.SelectedIndex = buttonIndex;
                }
                m_designer.UpdateVerbStatus();
                return invalidate;
            }
            else {
                return false;
            }
        }

        public override Cursor Cursor {
            get {
                return Cursors.Hand;
            }
        }

        public override bool OnMouseEnter(Glyph g) {
            m_designer.UpdateVerbStatus();
            return base.OnMouseEnter(g);
        }

        public override bool OnMouseLeave(Glyph g) {
            m_designer.UpdateVerbStatus();
            return base.OnMouseLeave(g);
        }
    }

    class GlyphTabButton : Glyph {
        private readonly DesignUcTransTabControl m_designer;
        private readonly Control m_button;

        ucTransTabControl Control {
            get {
                return (ucTransTabControl)m_designer.Component;
            }
        }

        Control Button {
            get {
                return m_button;
            }
        }

        public GlyphTabButton(DesignUcTransTabControl designer, Control button)
            : base(new BehaviorButtonClick(designer)) {
            Trace.WriteLine("New Tab Button Glyph");
            m_designer = designer;
            m_button = button;
        }

        public override Rectangle Bounds {
            get {
                return m_designer.BehaviorService.ControlRectInAdornerWindow(Button);
            }
        }

        public override Cursor GetHitTest(Point p) {
            Point screenPoint = m_designer.BehaviorService.AdornerWindowPointToScreen(p);
            Point clientPoint = Control.PointToClient(screenPoint);
            if (!Button.Bounds.Contains(clientPoint)) return null;
            return Behavior.Cursor;
        }

        public override void Paint(PaintEventArgs pe) {
            // nothing to paint, but want a glyph to take user input
        }
    }


    class GlyphTabPage : Glyph {
        private readonly DesignUcTransTabControl m_designer;

        ucTransTabControl Control {
            get {
                return (ucTransTabControl)m_designer.Component;
            }
        }

        public GlyphTabPage(DesignUcTransTabControl designer)
            : base(new BehaviorButtonClick(designer)) {
            m_designer = designer;
        }

        public override Rectangle Bounds {
            get {
                int tabHeight = Control.TabFieldHeight;
                Rectangle bounds = m_designer.BehaviorService.ControlRectInAdornerWindow(Control);
                bounds.Height = Control.Height - tabHeight;
                bounds.Y += tabHeight;
                return bounds;
            }
        }

        public override Cursor GetHitTest(Point p) {
            if (Bounds.Contains(p)) {
                return Cursors.Cross;
            }
            else return null;
        }

        public override void Paint(PaintEventArgs pe) {         
            pe.Graphics.DrawRectangle(Pens.Black,Bounds);
        }
    }

    public class DesignUcTransTabPage : ParentControlDesigner {
        private IDesignerHost m_DesignerHost;
        protected IDesignerHost DesignerHost {
            get {
                if (m_DesignerHost == null) {
                    m_DesignerHost = (IDesignerHost)GetService(typeof(IDesignerHost));
                }
                return m_DesignerHost;
            }
        }

        /// <summary>
        /// Designer in order to draw the dotted line around the control.
        /// </summary>
        public override SelectionRules SelectionRules {
            get {
                // Return disable resizing rules on TabPages 
                return SelectionRules.Visible;
            }
        }
    }
}
