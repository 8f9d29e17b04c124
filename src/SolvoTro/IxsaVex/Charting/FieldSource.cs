using System;
using System.ComponentModel;
using SolvoTro.IxsaVex.SeriesData;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// FieldSource describes a source of data fields' Names and optionally their DataTypes.
	/// </summary>
	[TypeConverter(typeof(FieldSourceTypeConverter))]
	public class FieldSource
	{
		private SeriesDrawingCollection propSeriesDrawingList = null;
		/// <summary>
		/// Either source may be null; the constructor sets only the connection, and the drawing
		/// list stays null until assigned.
		/// </summary>
		private OleDBConnect propOleDBConnect = null;

		/// <summary>
		/// Returns the SeriesDrawingCollection being used by this field source, or null if there is none.
		/// </summary>
		public SeriesDrawingCollection SeriesDrawingList {
			get {
				return propSeriesDrawingList;
			}
			set {
				propSeriesDrawingList = value;
			}
		}

		/// <summary>
		/// Returns the OleDBConnect object being used by this field source, or null if there is none.
		/// </summary>
		/// <returns>OleDBConnect object or null.</returns>
		public OleDBConnect OleDBConnect {
			get {
				return propOleDBConnect;
			}
			set {
				propOleDBConnect = value;
			}
		}

		/// <summary>
		/// Constructor for a FieldSource object.
		/// </summary>
		/// <param name="db">OleDBConnect object used to describe the source of data fields.</param>
		public FieldSource(OleDBConnect db) {
			// db is stored as given, including null.
			propOleDBConnect = db;
		}

		/// <summary>
		/// Sets the SeriesDrawingCollection this field source is using.
		/// </summary>
		/// <param name="swl">SeriesDrawingCollection.</param>
		internal void SetSeriesDrawingList(SeriesDrawingCollection swl) {
			// Goes through the public setter, so both paths store the collection the same way.
			this.SeriesDrawingList = swl;
		}
	}//FieldSource

	/// <summary>
	/// Converter for FieldSource
	/// </summary>
	public class FieldSourceTypeConverter : TypeConverter
	{
		/// <summary>
		/// constructor
		/// </summary>
		public FieldSourceTypeConverter():base () {
		
		}

		/// <summary>
		/// ConvertTo implementation
		/// </summary>
		/// <param name="pContext">Type Descriptor context</param>
		/// <param name="pCulture">Culture info representing the current culture and UI culture</param>
		/// <param name="pValue">Value to convert.</param>
		/// <param name="pDestinationType">Destination type to convert to.</param>
		/// <returns></returns>
		public override object ConvertTo(ITypeDescriptorContext pContext  , 
			System.Globalization.CultureInfo pCulture , object pValue , Type pDestinationType) {
			
			// Every FieldSource, null included, shows this fixed prompt as its string in a
			// property grid rather than a summary of its contents; other target types fall back to
			// the base converter.
			if (pDestinationType == typeof(System.String))
				return "Click here to edit";
			return base.ConvertTo (pContext, pCulture, pValue, pDestinationType);
		}
	}//FieldSourceTypeConverter

}//namespace
