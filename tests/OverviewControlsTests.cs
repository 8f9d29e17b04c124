using System;
using System.Reflection;
using System.Windows.Forms;
using OverviewControlsLib;
using Xunit;

namespace Intellispec.Tests
{
    // The overview's controls, worked as the user's mouse works them.
    public class OverviewControlsTests
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        static void Raise(Control control, string handler, EventArgs e)
        {
            typeof(Control).GetMethod(handler, Private).Invoke(control, new object[] { e });
        }

        // A hold-down button pressed, the pointer dragged off it and released: one press, and it stays latched.
        [Fact]
        public void AHoldDownButtonDraggedOffFiresOnce()
        {
            using (var button = new PushButton { HoldDown = true })
            {
                int pressed = 0;
                button.ButtonPressed += (s, e) => pressed++;
                var left = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
                Raise(button, "OnMouseDown", left);
                Raise(button, "OnMouseLeave", EventArgs.Empty);
                Raise(button, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 100, 5, 0));
                Assert.Equal(1, pressed);
                Assert.True(button.IsPressed);
            }
        }
    }
}
