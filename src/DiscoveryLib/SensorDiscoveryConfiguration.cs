/*
 * Holds the settings of one camera sensor and moves them to and from an XML "sensor" element.
 * These settings cover its name and type, network addresses, image size and offsets, exposure and
 * flip, focus, aperture and Z-axis options, and lighting. Save writes a flat run of child elements
 * plus nested address and lighting blocks. Load walks a reader forward, remembers the last opened
 * element name so the next text node lands in the matching property, and hands nested blocks to
 * their own loaders. The copy constructors build new address and lighting objects from the
 * source's ones, and the equality operators compare every stored field in turn.
 */
using System;
using System.Xml;
using LaneConfigurationLib;
using System.Windows.Forms;
using ChromaPulseLib;

namespace DiscoveryLib
{
	/// <summary>
	/// Instances are plain mutable holders: every setter stores the value as given, with no range,
	/// minimum or increment check, so callers must apply limits such as WidthMin or WidthInc
	/// themselves.
	/// </summary>
	public class SensorDiscoveryConfiguration
	{
		/// <summary>
		/// These names are shared by Save and Load, so changing one changes the file format. A file
		/// that still uses the old name is then silently skipped for that field, which keeps its
		/// default.
		/// </summary>
		private const string m_cfg_XML_Sensor = "sensor";
		private const string m_cfg_XML_Name = "name";
		private const string m_cfg_XML_SensorType = "sensor_type";
		private const string m_cfg_XML_DualSnapType = "dual_snap_type";
		private const string m_cfg_XML_DualSnapCapable = "dual_snap_capable";
		private const string m_cfg_XML_CameraModel = "camera_model";
		private const string m_cfg_XML_PixelEncodingType = "pixel_encoding_type";
		/// <summary>
		/// This key lacks the m_cfg_XML_ prefix but is written and read exactly like the other
		/// simple elements.
		/// </summary>
		private const string m_cfg_T4K_AnalogInputNumber = "T4KAnalogInputNumber0";
		private const string m_cfg_XML_SensorMACAddress = "sensor_MAC_Address";
		private const string m_cfg_XML_SensorMACAddress2 = "sensor_MAC_Address2";
		private const string m_cfg_XML_Exposure = "exposure";
		private const string m_cfg_XML_ExposureMux2 = "exposureMux2";
		private const string m_cfg_XML_ImageFlip = "image_flip";
		private const string m_cfg_XML_ImageFlipMux2 = "image_flipMux2";
		private const string m_cfg_XML_Width = "width";
		private const string m_cfg_XML_Height = "height";
		private const string m_cfg_XML_CameraXOffset = "camera_x_offset";
		private const string m_cfg_XML_CameraYOffset = "camera_y_offset";
		private const string m_cfg_XML_Depth = "depth";
		private const string m_cfg_XML_UseGateway = "use_gateway";
		private const string m_cfg_XML_MuxedCameraConfiguration = "muxed_camera_configuration";
		private const string m_cfg_XML_GatewayMACAddress = "gateway_MAC_Address";
		private const string m_cfg_XML_HasFocusControl = "has_focus_control";
		private const string m_cfg_XML_HasApertureControl = "has_aperture_control";
		private const string m_cfg_XML_HasZaxisControl = "has_Z_Axis_control";
		private const string m_cfg_XML_ZaxisStepSize = "Z_Axis_step_size";
		private const string m_cfg_XML_ZaxisCurrent = "Z_Axis_current";
		private const string m_cfg_XML_ZaxisSlew = "Z_Axis_slew";
		private const string m_cfg_XML_ZaxisLimitType = "Z_Axis_limit_type";
		private const string m_cfg_XML_CameraLighting = "camera_lighting";

		private string m_Name = "";
		/// <summary>
		/// Defaults like this one remain in effect whenever the XML has no matching element or the
		/// element is empty.
		/// </summary>
		private DeviceTypes m_SensorType = DeviceTypes.MonochromeCamera;
		/// <summary>
		/// Left at the enum's zero value until set or loaded.
		/// </summary>
		private Misc.Intellispec.DualSnapTypes m_DualSnapType;
		private bool m_DualSnapCapable;
		public string Name { get { return m_Name; } set { m_Name = value; } }
		public DeviceTypes SensorType { get { return m_SensorType; } set { m_SensorType = value; } }
		public Misc.Intellispec.DualSnapTypes DualSnapType { get { return m_DualSnapType; } set { m_DualSnapType = value; } }
		public bool DualSnapCapable { get { return m_DualSnapCapable; } set { m_DualSnapCapable = value; } }

		private string m_CameraModel = "";
		public string CameraModel { get { return m_CameraModel; } set { m_CameraModel = value; } }

		private Misc.Intellispec.PixelEncodingTypes m_PixelEncodingType = Misc.Intellispec.PixelEncodingTypes.Standard8bit;
		public Misc.Intellispec.PixelEncodingTypes PixelEncodingType { get { return m_PixelEncodingType; } set { m_PixelEncodingType = value; } }

		private int m_T4KAnalogInputNumber_ = 0;
		public int T4KAnalogInputNumber { get { return m_T4KAnalogInputNumber_; } set { m_T4KAnalogInputNumber_ = value; } }

		/// <summary>
		/// The setter swaps in another instance, but Load fills whatever instance is current in
		/// place through the getter. Anyone already holding that reference therefore sees the
		/// loaded address.
		/// </summary>
		private MACAddress m_MACAddress = new MACAddress();
		public MACAddress MACAddress { get { return m_MACAddress; } set { m_MACAddress = value; } }
		private MACAddress m_MACAddress2 = new MACAddress();
		public MACAddress MACAddress2 { get { return m_MACAddress2; } set { m_MACAddress2 = value; } }

		private bool m_UseGateway;
		public bool UseGateway { get { return m_UseGateway; } set { m_UseGateway = value; } }
		private int m_MuxedCameraConfiguration;
		public int MuxedCameraConfiguration { get { return m_MuxedCameraConfiguration; } set { m_MuxedCameraConfiguration = value; } }

		/// <summary>
		/// Readonly and exposed by a getter alone, so the instance stays fixed for the object's
		/// life. It changes only in place, through Load or through callers using the getter; only
		/// the copy constructors give it a different instance.
		/// </summary>
		private readonly MACAddress m_Gateway_MACAddress = new MACAddress();
		public MACAddress Gateway_MACAddress { get { return m_Gateway_MACAddress; } }
		
		/// <summary>
		/// SensorWidth and SensorHeight start at the same 640 by 480 as Width and Height but are
		/// separate values. Neither Load nor Save touches them, so only setters and the copy
		/// constructors change them.
		/// </summary>
		private int m_SensorWidth = 640;
		private int m_SensorHeight = 480;
		private int m_Width = 640;
        public int SensorWidth 
		{ 
			get { return m_SensorWidth; } 
			set 
			{ 
				m_SensorWidth = value; 
			} 
		}
        public int SensorHeight
        {
            get { return m_SensorHeight; }
            set
            {
                m_SensorHeight = value; 
            }
        }
        public int Width 
		{ 
			get { return m_Width; } 
			set 
			{ 
				m_Width = value; 
			} 
		}
		/// <summary>
		/// WidthMin, WidthInc, HeightMin and HeightInc are likewise outside the XML format. They
		/// keep their current values across Load and are carried over only by the copy
		/// constructors.
		/// </summary>
		private int m_WidthMin;
		public int WidthMin { get { return m_WidthMin; } set { m_WidthMin = value; } }

		private int m_WidthInc;
		public int WidthInc { get { return m_WidthInc; } set { m_WidthInc = value; } }

		private int m_Height = 480;
		/// <summary>
		/// Width and Height are the values that Save writes and Load restores, unlike SensorWidth
		/// and SensorHeight.
		/// </summary>
		public int Height { get { return m_Height; } set { m_Height = value; ; } }

		private int m_HeightMin;
		public int HeightMin { get { return m_HeightMin; } set { m_HeightMin = value; } }

		private int m_HeightInc;
		public int HeightInc { get { return m_HeightInc; } set { m_HeightInc = value; } }

		/// <summary>
		/// The offsets are reachable both as public fields and through the properties; both routes
		/// read and write the same storage.
		/// </summary>
		public int m_CameraXOffset = 0;
		public int CameraXOffset { get { return m_CameraXOffset; } set { m_CameraXOffset = value; } }

		public int m_CameraYOffset = 0;
		public int CameraYOffset { get { return m_CameraYOffset; } set { m_CameraYOffset = value; } }

		/// <summary>
		/// The offset maximum and increment values are not written or read as XML, so they survive
		/// a Load unchanged.
		/// </summary>
		public int m_CameraXOffsetMax;
		public int CameraXOffsetMax { get { return m_CameraXOffsetMax; } set { m_CameraXOffsetMax = value; } }

		public int m_CameraYOffsetMax;
		public int CameraYOffsetMax { get { return m_CameraYOffsetMax; } set { m_CameraYOffsetMax = value; } }

		public int m_CameraXOffsetInc;
		public int CameraXOffsetInc { get { return m_CameraXOffsetInc; } set { m_CameraXOffsetInc = value; } }

		public int m_CameraYOffsetInc;
		public int CameraYOffsetInc { get { return m_CameraYOffsetInc; } set { m_CameraYOffsetInc = value; } }

		private int m_Depth = 1;
		public int Depth { get { return m_Depth; } set { m_Depth = value; } }

		/// <summary>
		/// Both exposures start at 250 and are loaded independently, so a file with only "exposure"
		/// leaves ExposureMux2 at its default.
		/// </summary>
		private int m_Exposure = 250;
		public int Exposure { get { return m_Exposure; } set { m_Exposure = value; } }

		private int m_ExposureMux2 = 250;
		public int ExposureMux2 { get { return m_ExposureMux2; } set { m_ExposureMux2 = value; } }

		private int m_ImageFlip;
		public int ImageFlip { get { return m_ImageFlip; } set { m_ImageFlip = value; } }

		private int m_ImageFlipMux2;
		public int ImageFlipMux2 { get { return m_ImageFlipMux2; } set { m_ImageFlipMux2 = value; } }

		private bool m_HasFocusControl = false;
		public bool HasFocusControl { get { return m_HasFocusControl; } set { m_HasFocusControl = value; } }

		private bool m_HasApertureControl = false;
		public bool HasApertureControl { get { return m_HasApertureControl; } set { m_HasApertureControl = value; } }

		private bool m_HasZaxisControl = false;
		public bool HasZaxisControl { get { return m_HasZaxisControl; } set { m_HasZaxisControl = value; } }

		/// <summary>
		/// The Z-axis defaults (1, 500, 5000, 240) apply unless the XML supplies a value;
		/// HasZaxisControl starts false regardless of them.
		/// </summary>
		private int m_ZaxisStepSize = 1;
		public int ZaxisStepSize { get { return m_ZaxisStepSize; } set { m_ZaxisStepSize = value; } }

		private int m_ZaxisCurrent = 500;
		public int ZaxisCurrent { get { return m_ZaxisCurrent; } set { m_ZaxisCurrent = value; } } 

		private int m_ZaxisSlew = 5000;
		public int ZaxisSlew { get { return m_ZaxisSlew; } set { m_ZaxisSlew = value; } }

		private int m_ZaxisLimitType = 240;
		public int ZaxisLimitType { get { return m_ZaxisLimitType; } set { m_ZaxisLimitType = value; } }

		/// <summary>
		/// Built once per instance and readonly. Load fills it in place, and only the constructors
		/// can attach a different module.
		/// </summary>
		private readonly CameraLightingModule m_CameraLighting = new ChromaPulseLib.CameraLightingModule();
		public CameraLightingModule CameraLighting { get { return m_CameraLighting; } }

		/// <summary>
		/// Every value comes from the field initialisers above.
		/// </summary>
		public SensorDiscoveryConfiguration()
		{
		}

		/// <summary>
		/// Copies every stored field from src, including those that Save never writes. The address
		/// and lighting fields get newly constructed objects built from src's ones rather than
		/// src's own references.
		/// </summary>
		public SensorDiscoveryConfiguration(SensorDiscoveryConfiguration src)
		{
			if (src == null)
			{
				throw new ArgumentNullException("Copy constructor argument must not be null");
			}

			// Readonly fields may be assigned here because this is a constructor; the
			// initialiser's module is replaced.
			this.m_CameraLighting = new CameraLightingModule(src.m_CameraLighting);
			this.m_ExposureMux2 = src.m_ExposureMux2;
			this.m_ImageFlipMux2 = src.m_ImageFlipMux2;
			this.m_MuxedCameraConfiguration = src.m_MuxedCameraConfiguration;
			this.m_Depth = src.m_Depth;
			// Assigning through the property has the same effect as writing the field, since the
			// setter only stores the value.
			this.T4KAnalogInputNumber = src.T4KAnalogInputNumber;
			this.m_Exposure = src.m_Exposure;
			this.m_ImageFlip = src.m_ImageFlip;
			this.m_Gateway_MACAddress = new MACAddress(src.m_Gateway_MACAddress);
			this.m_HasApertureControl = src.m_HasApertureControl;
			this.m_HasFocusControl = src.m_HasFocusControl;
			this.m_HasZaxisControl = src.m_HasZaxisControl;
			this.m_ZaxisStepSize = src.m_ZaxisStepSize;
			this.m_ZaxisCurrent = src.m_ZaxisCurrent;
			this.m_ZaxisSlew = src.m_ZaxisSlew;
			this.m_ZaxisLimitType = src.m_ZaxisLimitType;
			this.m_MACAddress = new MACAddress(src.m_MACAddress);
			this.m_MACAddress2 = new MACAddress(src.m_MACAddress2);
			this.m_Name = src.m_Name;
			this.m_SensorType = src.m_SensorType;
			this.m_DualSnapType = src.m_DualSnapType;
			this.m_DualSnapCapable = src.m_DualSnapCapable;
			this.m_CameraModel = src.m_CameraModel;
			this.m_PixelEncodingType = src.m_PixelEncodingType;
			this.m_UseGateway = src.m_UseGateway;
			this.m_SensorWidth = src.m_SensorWidth;
			this.m_SensorHeight = src.m_SensorHeight;
			this.m_Width = src.m_Width;
			this.m_Height = src.m_Height;
			this.WidthMin = src.WidthMin;
			this.HeightMin = src.HeightMin;
			this.WidthInc = src.WidthInc;
			this.HeightInc = src.HeightInc;
			this.CameraXOffset = src.CameraXOffset;
			this.CameraYOffset = src.CameraYOffset;
			this.CameraXOffsetMax = src.CameraXOffsetMax;
			this.CameraYOffsetMax = src.CameraYOffsetMax;
			this.CameraXOffsetInc = src.CameraXOffsetInc;
			this.CameraYOffsetInc = src.CameraYOffsetInc;
		}

		/// <summary>
		/// Same copy as the single-argument constructor, except that the lighting module is built
		/// from clmSrc rather than from src. This lets a caller pair src's sensor settings with
		/// another lighting set-up.
		/// </summary>
		public SensorDiscoveryConfiguration(SensorDiscoveryConfiguration src, CameraLightingModule clmSrc)
		{
			if (src == null)
			{
				throw new ArgumentNullException("Copy constructor argument must not be null");
			}

			// src's own lighting module is ignored here; what happens when clmSrc is null depends
			// on CameraLightingModule's constructor.
			this.m_CameraLighting = new CameraLightingModule(clmSrc);
			this.m_ExposureMux2 = src.m_ExposureMux2;
			this.m_ImageFlipMux2 = src.m_ImageFlipMux2;
			this.m_MuxedCameraConfiguration = src.m_MuxedCameraConfiguration;
			this.m_Depth = src.m_Depth;
			this.T4KAnalogInputNumber = src.T4KAnalogInputNumber;
			this.m_Exposure = src.m_Exposure;
			this.m_ImageFlip = src.m_ImageFlip;
			this.m_Gateway_MACAddress = new MACAddress(src.m_Gateway_MACAddress);
			this.m_HasApertureControl = src.m_HasApertureControl;
			this.m_HasFocusControl = src.m_HasFocusControl;
			this.m_HasZaxisControl = src.m_HasZaxisControl;
			this.m_ZaxisStepSize = src.m_ZaxisStepSize;
			this.m_ZaxisCurrent = src.m_ZaxisCurrent;
			this.m_ZaxisSlew = src.m_ZaxisSlew;
			this.m_ZaxisLimitType = src.m_ZaxisLimitType;
			this.m_MACAddress = new MACAddress(src.m_MACAddress);
			this.m_MACAddress2 = new MACAddress(src.m_MACAddress2);
			this.m_Name = src.m_Name;
			this.m_SensorType = src.m_SensorType;
			this.m_DualSnapType = src.m_DualSnapType;
			this.m_DualSnapCapable = src.m_DualSnapCapable;
			this.m_CameraModel = src.m_CameraModel;
			this.m_PixelEncodingType = src.m_PixelEncodingType;
			this.m_UseGateway = src.m_UseGateway;
			this.m_SensorWidth = src.m_SensorWidth;
			this.m_SensorHeight = src.m_SensorHeight;
			this.m_Width = src.m_Width;
			this.m_Height = src.m_Height;
			this.WidthMin = src.WidthMin;
			this.HeightMin = src.HeightMin;
			this.WidthInc = src.WidthInc;
			this.HeightInc = src.HeightInc;
			this.CameraXOffset = src.CameraXOffset;
			this.CameraYOffset = src.CameraYOffset;
			this.CameraXOffsetMax = src.CameraXOffsetMax;
			this.CameraYOffsetMax = src.CameraYOffsetMax;
			this.CameraXOffsetInc = src.CameraXOffsetInc;
			this.CameraYOffsetInc = src.CameraYOffsetInc;
		}

		/// <summary>
		/// Value comparison over every stored field, including the ones that are not persisted. The
		/// first difference found returns false, and true is returned only when all comparisons
		/// pass.
		/// </summary>
		public static bool operator ==(SensorDiscoveryConfiguration lhs, SensorDiscoveryConfiguration rhs)
		{
			// Covers the same instance and also two null references, which therefore compare
			// equal.
			if (ReferenceEquals(lhs, rhs))
			{
				return true;
			}

			// Exactly one side is null at this point, since both-null returned above, so the two
			// are unequal.
			if (ReferenceEquals(lhs, null))
			{
				return false;
			}

			if (ReferenceEquals(null, rhs))
			{
				return false;
			}
			// The result depends on how CameraLightingModule defines !=. Without an overload, C#
			// compares references, and two separately constructed copies would then count as
			// different.
			if (lhs.m_CameraLighting != rhs.m_CameraLighting)     { return false; }
			if (lhs.m_ExposureMux2 != rhs.m_ExposureMux2)         { return false; }
			if (lhs.m_ImageFlipMux2 != rhs.m_ImageFlipMux2)       { return false; }
			if (lhs.m_MuxedCameraConfiguration != rhs.m_MuxedCameraConfiguration) { return false; }
			if (lhs.m_Depth != rhs.m_Depth)                       { return false; }
			if (lhs.T4KAnalogInputNumber != rhs.T4KAnalogInputNumber) { return false; }
			if (lhs.m_Exposure != rhs.m_Exposure)                 { return false; }
			if (lhs.m_ImageFlip != rhs.m_ImageFlip)               { return false; }
			// The MAC address comparisons likewise rely on MACAddress's own != and fall back to
			// reference comparison if it has none.
			if (lhs.m_Gateway_MACAddress != rhs.m_Gateway_MACAddress) { return false; }
			if (lhs.m_HasApertureControl != rhs.m_HasApertureControl) { return false; }
			if (lhs.m_HasFocusControl != rhs.m_HasFocusControl)   { return false; }
			if (lhs.m_HasZaxisControl != rhs.m_HasZaxisControl)   { return false; }
			if (lhs.m_ZaxisStepSize != rhs.m_ZaxisStepSize)       { return false; }
			if (lhs.m_ZaxisCurrent != rhs.m_ZaxisCurrent)         { return false; }
			if (lhs.m_ZaxisSlew != rhs.m_ZaxisSlew)               { return false; }
			if (lhs.m_ZaxisLimitType != rhs.m_ZaxisLimitType)     { return false; }
			if (lhs.m_MACAddress != rhs.m_MACAddress)             { return false; }
			if (lhs.m_MACAddress2 != rhs.m_MACAddress2)           { return false; }
			// String != compares contents ordinally, so names differing only in case count as
			// different.
			if (lhs.m_Name != rhs.m_Name)                         { return false; }
			if (lhs.m_SensorType != rhs.m_SensorType)             { return false; }
			if (lhs.m_DualSnapType != rhs.m_DualSnapType)     { return false; }
			if (lhs.m_DualSnapCapable != rhs.m_DualSnapCapable) 	{ return false; }
			if (lhs.m_CameraModel != rhs.m_CameraModel)           { return false; }
			if (lhs.m_PixelEncodingType != rhs.m_PixelEncodingType) { return false; }
			if (lhs.m_UseGateway != rhs.m_UseGateway)             { return false; }
			if (lhs.m_SensorWidth != rhs.m_SensorWidth)           { return false; }
			if (lhs.m_SensorHeight != rhs.m_SensorHeight)         { return false; }
			if (lhs.m_Width != rhs.m_Width)                       { return false; }
			if (lhs.m_Height != rhs.m_Height)                     { return false; }
			if (lhs.m_WidthMin != rhs.m_WidthMin)                 { return false; }
			if (lhs.m_HeightMin != rhs.m_HeightMin)               { return false; }
			if (lhs.m_WidthInc != rhs.m_WidthInc)                 { return false; }
			if (lhs.m_HeightInc != rhs.m_HeightInc)               { return false; }
			if (lhs.m_CameraXOffset != rhs.m_CameraXOffset)       { return false; }
			if (lhs.m_CameraYOffset != rhs.m_CameraYOffset)       { return false; }
			if (lhs.m_CameraXOffsetMax != rhs.m_CameraXOffsetMax) { return false; }
			if (lhs.m_CameraYOffsetMax != rhs.m_CameraYOffsetMax) { return false; }
			if (lhs.m_CameraXOffsetInc != rhs.m_CameraXOffsetInc) { return false; }
			if (lhs.m_CameraYOffsetInc != rhs.m_CameraYOffsetInc) { return false; }

			return true;
		}

		public static bool operator !=(SensorDiscoveryConfiguration lhs, SensorDiscoveryConfiguration rhs)
		{
			// Defined as the exact negation of ==, so the two operators can never disagree.
			return !(lhs == rhs);
		}

		public override bool Equals(object obj)
		{
			// The "as" cast yields null for any other type. The comparison then returns false
			// because this is never null.
			SensorDiscoveryConfiguration rhs = obj as SensorDiscoveryConfiguration;
			return this == rhs;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Reads from the reader's current position up to the closing sensor tag, filling this
		/// instance. Fields with no element keep their previous values, so a caller wanting
		/// defaults should use a new instance. Returns true at the closing sensor tag or at the end
		/// of input. On a parse error, the handler decides whether to rethrow; otherwise false is
		/// returned, and fields read before the error remain set.
		/// </summary>
		public bool Load(XmlTextReader LS_Reader)
		{
			try
			{
				// Holds the name of the most recent start element across loop iterations, because
				// the element's value arrives as a later, separate Text node.
				string xmlElementName = "";

				// Each Read advances one node. The caller may position the reader before or on the
				// sensor start tag, because the name "sensor" itself matches no branch below.
				while (LS_Reader.Read())
				{
					switch (LS_Reader.NodeType)
					{
						case XmlNodeType.Element:
							xmlElementName = LS_Reader.Name;

							// Nested blocks are handed to their own loaders using this same
							// reader, so this loop resumes from wherever that loader leaves the
							// reader.
							if (xmlElementName == m_cfg_XML_SensorMACAddress)
							{
								MACAddress.Load(LS_Reader);
							}
							else if (xmlElementName == m_cfg_XML_SensorMACAddress2)
							{
								MACAddress2.Load(LS_Reader);
							}
							else if (xmlElementName == m_cfg_XML_GatewayMACAddress)
							{
								Gateway_MACAddress.Load(LS_Reader);
							}
							else if (xmlElementName == m_cfg_XML_CameraLighting)
							{
								m_CameraLighting.Load(LS_Reader);
							}
							break;

						case XmlNodeType.EndElement:
							// Only the sensor end tag stops the loop early. End tags of children,
							// such as "exposure", are ignored, and reading continues.
							if (LS_Reader.Name == m_cfg_XML_Sensor)
							{
								return true;
							}
							break;

						// Only Text nodes assign values, so an empty element like <width/>
						// produces none, and the property is left unchanged. Example:
						// <exposure>300</exposure> sets xmlElementName to "exposure", then the
						// Text node "300" sets Exposure to 300.
						case XmlNodeType.Text:
							switch (xmlElementName)
							{
								case m_cfg_XML_Name:
									Name = LS_Reader.Value;
									break;

								case m_cfg_XML_SensorType:
									// Save stores enums as their integer values, which are parsed
									// back and cast here. The cast does not check that the integer
									// is a defined member of the enum.
									SensorType = (DeviceTypes)(int.Parse(LS_Reader.Value));
									break;

								case m_cfg_XML_DualSnapType:
									DualSnapType = (Misc.Intellispec.DualSnapTypes)(int.Parse(LS_Reader.Value));
									break;

								case m_cfg_XML_DualSnapCapable:
									// bool.Parse accepts "True" or "False" in any case, matching
									// what Save writes. Any other text throws and ends the load
									// through the catch below.
									DualSnapCapable = bool.Parse(LS_Reader.Value);
									break;

								case m_cfg_XML_CameraModel:
									CameraModel = LS_Reader.Value;
									break;

								case m_cfg_XML_PixelEncodingType:
									PixelEncodingType = (Misc.Intellispec.PixelEncodingTypes)(int.Parse(LS_Reader.Value));
									break;

								case m_cfg_T4K_AnalogInputNumber:
									// int.Parse throws on non-numeric or out-of-range text, which
									// stops the whole load rather than skipping this one field.
									T4KAnalogInputNumber = int.Parse(LS_Reader.Value);
									break;

								case m_cfg_XML_Exposure:
									Exposure = int.Parse(LS_Reader.Value);
									break;

								case m_cfg_XML_ExposureMux2:
									ExposureMux2 = int.Parse(LS_Reader.Value);
									break;

								case m_cfg_XML_ImageFlip:
									ImageFlip = int.Parse(LS_Reader.Value);
									break;

								case m_cfg_XML_ImageFlipMux2:
									ImageFlipMux2 = int.Parse(LS_Reader.Value);
									break;

								case m_cfg_XML_Width:
									Width = int.Parse(LS_Reader.Value);
									break;

								case m_cfg_XML_Height:
									Height = int.Parse(LS_Reader.Value);
									break;

								case m_cfg_XML_CameraXOffset:
									CameraXOffset = int.Parse(LS_Reader.Value);
									break;

								case m_cfg_XML_CameraYOffset:
									CameraYOffset = int.Parse(LS_Reader.Value);
									break;

								case m_cfg_XML_Depth:
									Depth = int.Parse(LS_Reader.Value);
									break;

								case m_cfg_XML_UseGateway:
									UseGateway = bool.Parse(LS_Reader.Value);
									break;

								case m_cfg_XML_HasFocusControl:
									HasFocusControl = bool.Parse(LS_Reader.Value);
									break;

								case m_cfg_XML_HasApertureControl:
									HasApertureControl = bool.Parse(LS_Reader.Value);
									break;

								case m_cfg_XML_HasZaxisControl:
									HasZaxisControl = bool.Parse(LS_Reader.Value);
									break;

								case m_cfg_XML_ZaxisStepSize:
									ZaxisStepSize = int.Parse(LS_Reader.Value);
									break;

								case m_cfg_XML_ZaxisCurrent:
									ZaxisCurrent = int.Parse(LS_Reader.Value);
									break;

								case m_cfg_XML_ZaxisSlew:
									ZaxisSlew = int.Parse(LS_Reader.Value);
									break;

								case m_cfg_XML_ZaxisLimitType:
									ZaxisLimitType = int.Parse(LS_Reader.Value);
									break;

								// Unknown element names are skipped, as is text belonging to
								// elements handled by nested loaders or not persisted.
								default:
									break;
							}
							break;
					}
				}
				// Reached when input runs out without a sensor end tag; that still counts as
				// success.
				return true;
			}
			catch (Exception LS_Exception)
			{
				// The handler's result decides the outcome: true rethrows with the original stack,
				// false falls through to return false.
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(LS_Exception))
				{
					throw;
				}
			}
			return false;
		}

		/// <summary>
		/// Writes one complete sensor element at the writer's current position and returns true.
		/// Only the fields named by the XML constants are written, and the order below is the order
		/// in the file.
		/// </summary>
		public bool Save(XmlTextWriter LS_Writer)
		{
			try
			{
				// Opens the sensor element that Load treats as its stop marker when it meets the
				// matching end tag.
				LS_Writer.WriteStartElement(m_cfg_XML_Sensor);

				LS_Writer.WriteElementString(m_cfg_XML_Name, Name);
				// Enums are written as integers, which Load reads back with int.Parse and a cast.
				LS_Writer.WriteElementString(m_cfg_XML_SensorType, ((int)SensorType).ToString());
				LS_Writer.WriteElementString(m_cfg_XML_DualSnapType, ((int)DualSnapType).ToString());
				// bool.ToString writes "True" or "False", which bool.Parse in Load reads back.
				LS_Writer.WriteElementString(m_cfg_XML_DualSnapCapable, DualSnapCapable.ToString());
				LS_Writer.WriteElementString(m_cfg_XML_CameraModel, CameraModel);
				LS_Writer.WriteElementString(m_cfg_XML_PixelEncodingType, ((int)PixelEncodingType).ToString());
				LS_Writer.WriteElementString(m_cfg_T4K_AnalogInputNumber, T4KAnalogInputNumber.ToString());

				// Each address writes itself under the element name passed in, which is the same
				// name Load matches on to hand the block back.
				MACAddress.Save(LS_Writer, m_cfg_XML_SensorMACAddress);
				MACAddress2.Save(LS_Writer, m_cfg_XML_SensorMACAddress2);
				Gateway_MACAddress.Save(LS_Writer, m_cfg_XML_GatewayMACAddress);

				LS_Writer.WriteElementString(m_cfg_XML_Exposure, Exposure.ToString());
				LS_Writer.WriteElementString(m_cfg_XML_ExposureMux2, ExposureMux2.ToString());
				LS_Writer.WriteElementString(m_cfg_XML_ImageFlip, ImageFlip.ToString());
				LS_Writer.WriteElementString(m_cfg_XML_ImageFlipMux2, ImageFlipMux2.ToString());
				LS_Writer.WriteElementString(m_cfg_XML_Width, Width.ToString());
				LS_Writer.WriteElementString(m_cfg_XML_Height, Height.ToString());
				LS_Writer.WriteElementString(m_cfg_XML_CameraXOffset, CameraXOffset.ToString());
				LS_Writer.WriteElementString(m_cfg_XML_CameraYOffset, CameraYOffset.ToString());
				LS_Writer.WriteElementString(m_cfg_XML_Depth, Depth.ToString());
				LS_Writer.WriteElementString(m_cfg_XML_UseGateway, UseGateway.ToString());
				LS_Writer.WriteElementString(m_cfg_XML_HasFocusControl, HasFocusControl.ToString());
				LS_Writer.WriteElementString(m_cfg_XML_HasApertureControl, HasApertureControl.ToString());
				LS_Writer.WriteElementString(m_cfg_XML_HasZaxisControl, HasZaxisControl.ToString());
				LS_Writer.WriteElementString(m_cfg_XML_ZaxisStepSize, ZaxisStepSize.ToString());
				LS_Writer.WriteElementString(m_cfg_XML_ZaxisCurrent, ZaxisCurrent.ToString());
				LS_Writer.WriteElementString(m_cfg_XML_ZaxisSlew, ZaxisSlew.ToString());
				LS_Writer.WriteElementString(m_cfg_XML_ZaxisLimitType, ZaxisLimitType.ToString());

				// Written without an explicit name; Load recognises the block by the
				// camera_lighting element name.
				CameraLighting.Save(LS_Writer);

				// Closes the sensor element; if an exception happens before this, the element is
				// left open in the writer's output.
				LS_Writer.WriteEndElement();
				return true;
			}
			catch (Exception LS_Exception)
			{
				// Same policy as Load: the handler chooses between rethrowing and returning false,
				// and anything already written stays in the writer.
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(LS_Exception))
				{
					throw;
				}
			}
			return false;
		}
	}
}
