namespace Misc.Intellispec
{
	using System;
	using System.Diagnostics;
	using System.Drawing;
	using System.Reflection;

	using Version = Misc.Version.Version;

	/// <summary>
	/// Static class that determines the Intellispec series version properties
	/// </summary>
	public static class SeriesVersion
	{
		public static Version V5_0 = new Version(5, 0);
		public static Version V5_2 = new Version(5, 2);
		public static Version V5_3 = new Version(5, 3);
		public static Version V5_4 = new Version(5, 4);
		public static Version V5_5 = new Version(5, 5);
		public static Version V5_6 = new Version(5, 6);
		public static Version V5_7 = new Version(5, 7);
		public static Version V5_8 = new Version(5, 8);
		public static Version V5_9 = new Version(5, 9);
		public static Version V6_0 = new Version(6, 0);
		public static Version V6_1 = new Version(6, 1);

		private static Version m_version = null;
		private static int m_build = -1;
		private static bool m_isExperimentalBuild = false;

		/// <summary>
		/// Reads the file version of the entry assembly once and caches it; later calls return the
		/// cached values.
		/// </summary>
		private static void EnsureCachedVersion()
		{
			if (m_version == null)
			{
				try
				{
					// GetEntryAssembly can be null when called from unmanaged code, and that null
					// falls into the catch below.
					var thisAssembly = System.Reflection.Assembly.GetEntryAssembly();
					var infoThisExe = FileVersionInfo.GetVersionInfo(thisAssembly.Location);
					m_version = new Version(infoThisExe.FileMajorPart, infoThisExe.FileMinorPart);
					m_build = infoThisExe.FileBuildPart;

					var config = (System.Reflection.AssemblyConfigurationAttribute)
						Attribute.GetCustomAttribute(thisAssembly, typeof(System.Reflection.AssemblyConfigurationAttribute));
					if (config != null)
						m_isExperimentalBuild = (config.Configuration == "Experimental");
				}
				catch (Exception ex)
				{
					// Rethrows when the handler asks; otherwise falls back to version 0.0, build
					// 0, not experimental.
					if (Exceptions.DefaultExceptionHandler.Handle(ex))
						throw;
					m_version = new Version(0, 0);
					m_build = 0;
					m_isExperimentalBuild = false;
				}
			}
		}

		public static Version Version
		{
			get
			{
				EnsureCachedVersion();
				return m_version;
			}
		}

		public static int Build
		{
			get
			{
				EnsureCachedVersion();
				return m_build;
			}
		}

		public static bool IsExperimentalBuild
		{
			get
			{
				EnsureCachedVersion();
				return m_isExperimentalBuild;
			}
		}

		public static string BuildString
		{
			get
			{
				var seriesVersion = SeriesVersion.Version;
				// Reading Version first fills the cache, so m_build is set before it is tested;
				// build 7 of 5.4 formats as "5.4.007".
				if (m_build >= 0)
					return string.Format("{0}.{1}.{2:D3}", seriesVersion.Major, seriesVersion.Minor, m_build);
				else
					return string.Format("{0}.{1}", seriesVersion.Major, seriesVersion.Minor);
			}
		}
	}

	/// <summary>
	/// Settings that affect the full-frame image radiometric display when the image is invalid.
	/// </summary>
	public struct InvalidImageDisplaySettings
	{
		/// <summary>
		/// Indicates whether the full-frame display background
		/// color is shown for each byte that cannot be rendered according
		/// to configuration data.
		/// </summary>
		public bool IsBackgroundDisplayed;
		/// <summary>
		/// Indicates whether the text "INVALID" is displayed rather than asterisks.
		/// </summary>
		public bool IsTextDisplayed;
		/// <summary>
		/// The background color when <see cref="IsBackgroundDisplayed"/> is true.
		/// </summary>
		public Color BackgroundColor;

		public InvalidImageDisplaySettings(bool isBackgroundDisplayed, bool isTextDisplayed, Color backgroundColor)
		{
			IsBackgroundDisplayed = isBackgroundDisplayed;
			IsTextDisplayed = isTextDisplayed;
			BackgroundColor = backgroundColor;
		}
	}
}
