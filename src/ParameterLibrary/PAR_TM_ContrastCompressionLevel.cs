/*
 * Defines an integer-limited parameter whose limits and default value scale with the owner's
 * camera size. The scale is the larger sensor side divided by 640, rounded to a whole number. The
 * absolute minimum is 1, the absolute maximum is 50 times the scale, and the default value is 20
 * times the scale. The value is held in a LimitedNumber2 that serialization and the base class
 * both reach, the base through _InternalValue. CreateDefaults builds that value only when none has
 * been assigned.
 */
using InspectionManagerLib.Limits;
using Misc.Copying;
using ParameterLib;
using PSerialization.Attributes;
using Selmerix.Localization;
using static RemoteClassLib.InspectionUpdateCommands;
using System;
using System.Drawing;
using System.Linq;

namespace ParameterLibrary
{
	public class PAR_TM_ContrastCompressionLevel : PARAtom_LimitedNumber<PARCOMPANION_ShadowReductionLevel, int>
	{
		private static readonly Misc.File.FileName s_limitsFileName = "ContrastCompressionLevel";
		/// <summary>
		/// Set by the _ContrastCompressionLevel setter, which _InternalValue also uses, so any
		/// assignment through either property sets it, not only a file load. CreateDefaults writes
		/// the field directly and leaves the flag unchanged.
		/// </summary>
		public bool AssignedFromFile = false;
		private LimitedNumber2 m_contrastCompressionLevel = null;

		#region Persistable
		/// <summary>
		/// Combines the base name with the owner's camera dimensions through
		/// SensorHelper.MakeFileName.
		/// </summary>
		protected override Misc.File.FileName _LimitsFileName { get { return ParameterLib.SensorHelper.MakeFileName(s_limitsFileName, this._Owner._CameraDimensions_pix); } }

		protected override decimal _DefaultAbsoluteMin { get { return GetDefaultAbsoluteMin(SensorHelper.Size(this._Owner)); } }
		private static decimal GetDefaultAbsoluteMin(Size cameraDimensions_pix)
		{
			return 1;
		}

		protected override decimal _DefaultAbsoluteMax { get { return GetDefaultAbsoluteMax(SensorHelper.Size(this._Owner)); } }
		/// <summary>
		/// Example: a 1280x960 sensor gives a scale of 2, so the maximum is 100; a 640x480 sensor
		/// gives 50.
		/// </summary>
		private static decimal GetDefaultAbsoluteMax(Size cameraDimensions_pix)//This is Contrast Compression Max Defaults
		{
			// Math.Round with zero digits sends midpoints to the even number. For example, 960x720
			// gives 1.5, which rounds to 2; 1600x1200 gives 2.5, which also rounds to 2; and
			// 800x600 gives 1.25, which rounds to 1.
			decimal imageScaleFactor = Math.Round(GetImageScaleFactor(cameraDimensions_pix), 0);
			return 50 * imageScaleFactor;
		}
		private static decimal GetImageScaleFactor(Size CameraDimensions)
		{
			decimal rslt = 1.0m;
			decimal defaultHeight = new decimal(640);
			decimal defaultWidth = new decimal(480);
			decimal defaultMax = Math.Max(defaultHeight, defaultWidth);
			// Only the longer side counts, so 1280x480 and 1280x960 both give a raw scale of 2.
			decimal cameraMax = Math.Max(CameraDimensions.Width, CameraDimensions.Height);
			if (defaultMax != 0)
				rslt = cameraMax / defaultMax;
			return rslt;
		}
		#region Defaults
		private static LimitedNumber2 CreateContrastCompressionLevel(Size cameraDimensions_pix)//this is Contrast Compression defaults
		{
			decimal imageScaleFactor = Math.Round(GetImageScaleFactor(cameraDimensions_pix), 0);
			ParameterScalarDefaults lhs = new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage());
			lhs._AbsoluteMin = PAR_TM_ContrastCompressionLevel.GetDefaultAbsoluteMin(cameraDimensions_pix);
			lhs._AbsoluteMax = PAR_TM_ContrastCompressionLevel.GetDefaultAbsoluteMax(cameraDimensions_pix);
			// The application limits start equal to the absolute limits, so the default range is
			// the full range.
			lhs._AppsMin = lhs._AbsoluteMin;
			lhs._AppsMax = lhs._AbsoluteMax;
			// Uses the same rounded scale as the maximum, so a 640x480 sensor defaults to 20 and a
			// 1280x960 sensor to 40.
			lhs._Value = 20 * imageScaleFactor;
			return new LimitedNumber2(lhs, typeof(int));
		}
		#endregion

		[PSerializedAs("ContrastCompressionLevel")]
		[PSerializable()]
		public InspectionManagerLib.Limits.LimitedNumber2 _ContrastCompressionLevel { get { return m_contrastCompressionLevel; }
			set { m_contrastCompressionLevel = value; AssignedFromFile = true; }
		}
		protected override LimitedNumber2 _InternalValue { get { return _ContrastCompressionLevel; } set { _ContrastCompressionLevel = value; } }
		#endregion

		public PAR_TM_ContrastCompressionLevel()
			: base()
		{
			
		}
		public PAR_TM_ContrastCompressionLevel(PAR_TM_ContrastCompressionLevel src)
			: base(src)
		{
		}//end copy ctor
		static PAR_TM_ContrastCompressionLevel()
		{
			PARLibraryElement.initStatic(typeof(PAR_TM_ContrastCompressionLevel));
		}

		public override void CreateDefaults(ref Logging.Log.LogEntryList msgs) {
			// Keeps a value that is already present, for example one set through the serialized
			// property. Defaults are built from the owner's camera dimensions only when the field
			// is still null, and the field is filled before the base CreateDefaults runs.
			if (null == m_contrastCompressionLevel)
				m_contrastCompressionLevel = CreateContrastCompressionLevel(this._Owner._CameraDimensions_pix);

			base.CreateDefaults(ref msgs);
		}
	};//end class
}//end namespace
