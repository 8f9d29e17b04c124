/*
 * Pairs a display name with two untyped payloads, so a combo box shows the name while callers keep
 * the data and an extra parameter. Every shorter constructor chains to the three-argument one,
 * which leaves any omitted value null.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using SolvoTro.GSNet.Charting;
using SolvoTro.GSNet.Widgets;

namespace SolvoTro.GSNet.Designer
{
	internal class ComboBoxItem
	{
		private string name;
		private object data;
		private object param;

		public string Name
		{
			get {  
				return name;  
			}
			set  
			{ 
				name = value;  
			}
		}

		public object Data
		{
			get {  
				return data;  
			}
			set  
			{ 
				data = value;  
			}
		}

		public object Param
		{
			get {  
				return param;  
			}
			set  
			{ 
				param = value;  
			}
		}

		public ComboBoxItem() : this(null, null, null) {}
		public ComboBoxItem(string name) : this(name, null, null) {}
		public ComboBoxItem(object data) : this(null, data, null) {}
		public ComboBoxItem(string name, object data) : this(name, data, null) {}

		public ComboBoxItem(string name, object data, object param)
		{
			this.name = name;
			this.data = data;
			this.param = param;
		}

		/// <summary>
		/// Combo boxes show this text, and a null Name yields null.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
	}
}
