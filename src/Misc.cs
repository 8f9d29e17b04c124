/*
 * Event argument types: one carries the pin whose value changed, the other carries the pin under
 * the mouse (possibly none) together with the Windows Forms mouse data.
 */
using System;
using System.Windows.Forms;

using Misc.GUI;

public class ValueChangedEventArgs : EventArgs {
	TrackBarPin _pin;
	public TrackBarPin Pin { get { return _pin; } }
	public ValueChangedEventArgs(TrackBarPin pin) { _pin = pin; }
}

public class MousePinEventArgs : EventArgs {
	TrackBarPin? _pin;
	MouseEventArgs _mouseInfo;
	public TrackBarPin? Pin { get { return _pin; } }
	public MouseEventArgs MouseInfo { get { return _mouseInfo; } }
	public MousePinEventArgs(TrackBarPin? pin, MouseEventArgs mouseInfo) { _pin = pin; _mouseInfo = mouseInfo; }
}
