/*
 * Describes one message handler: an inclusive range of message codes, an enabled flag and an
 * OnMessage event that MCQueue raises for matching messages. A designer type converter lets the
 * handler be written as a call to its three-argument constructor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;

namespace MsgConnect
{
	//---
	#region TMessageHandler with converter

	/// <summary>
	/// MCMessageHandler class is a description of the Message Handler for 
	/// the MsgConnect queue.
	/// </summary>
	[Serializable]
	[TypeConverterAttribute(typeof(MCMessageHandlerConverter))]
	public class MCMessageHandler
	{
		private bool FEnabled;
		private int FMsgCodeHigh;
		private int FMsgCodeLow;

		private event MCHandleMessageEvent FOnMessage;

		// constructors

		public MCMessageHandler(ArrayList Collection)
		{
			FEnabled = true;
			// Together with the default FMsgCodeLow of 0, a new handler covers codes 0 to
			// int.MaxValue.
			FMsgCodeHigh = int.MaxValue;
		}

		public MCMessageHandler()
		{
			FEnabled = true;
			FMsgCodeHigh = int.MaxValue;
		}

		/// <summary>
		/// Used by the designer converter; the range and flag come only from the arguments, with no
		/// defaults applied.
		/// </summary>
		public MCMessageHandler(int MsgCodeLow, int MsgCodeHigh, bool Enabled)
		{
			this.MsgCodeLow = MsgCodeLow;
			this.MsgCodeHigh = MsgCodeHigh;
			this.Enabled = Enabled;
		}

		/// <summary>
		/// Copies the code range and the enabled flag, but not OnMessage subscribers; non-handler
		/// sources are ignored.
		/// </summary>
		public void Assign(object Source)
		{
			if (Source is MCMessageHandler)
			{
				FEnabled = ((MCMessageHandler) Source).Enabled;
				FMsgCodeHigh = ((MCMessageHandler) Source).FMsgCodeHigh;
				FMsgCodeLow = ((MCMessageHandler) Source).FMsgCodeLow;
			}
		}

		// properties
		public bool Enabled
		{
			get	{ return FEnabled;	}
			set	{ FEnabled = value;	}
		}

		public int MsgCodeHigh
		{
			get { return FMsgCodeHigh; }
			set { FMsgCodeHigh = value; }
		}

		public int MsgCodeLow
		{
			get { return FMsgCodeLow; }
			set { FMsgCodeLow = value; }
		}

		// events
		public event MCHandleMessageEvent OnMessage
		{
			add
			{
				FOnMessage += value;
			}
			remove
			{
				FOnMessage -= value;
			}
		}

		/// <summary>
		/// With no subscribers nothing runs, and args.Handled stays false.
		/// </summary>
		protected internal void FireOnMessage(object sender, MCHandleMessageEventArgs args)
		{
			if (FOnMessage != null)
				FOnMessage(sender, args);
		}

	}

	internal class MCMessageHandlerConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) 
				return true;
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) 
			{
				MCMessageHandler mh = (MCMessageHandler) value;
				// Subscribers to OnMessage are not part of the generated constructor call, so the
				// designer must hook up handlers separately.
				ConstructorInfo ctor = typeof(MCMessageHandler).GetConstructor(new Type[] {typeof(int), typeof(int),  typeof(bool)});
				return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, new object[] {mh.MsgCodeLow, mh.MsgCodeHigh, mh.Enabled});
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
	#endregion
}
