/*
 * Static helpers answer environment and edition questions for the charting code. Two methods read
 * the current HTTP request: one spots a local development server by its URL, and the other creates
 * an image subfolder under the application's physical path. The other two report whether a chart
 * type, or every widget in a device list, is in the set the express checks allow. The methods
 * share no state.
 */
using System;
using System.Web;
using System.IO;
using System.Security;
using System.Security.Permissions;
using SolvoTro.IxsaVex.Widgets;
using SolvoTro.GSNet.Widgets;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Helpers for web file system projects and express edition checks.
	/// </summary>
	public class VS2005
	{
		public static bool IsASPNETFileSystemProject( HttpContext context )
		{
			bool isFileSystemProject = false;

			// Any exception while reading the request makes the method return false.
			try
			{
				if( context != null &&  context.Request != null )
				{
					string fileSystemProject = "http://localhost:";
					string url = context.Request.Url.AbsoluteUri;
					if( url.Length >= fileSystemProject.Length )
					{
						if( url.Substring( 0, fileSystemProject.Length ).ToUpper() == 
							fileSystemProject.ToUpper() )
							isFileSystemProject = true;
					}
				}
			}
			catch( Exception )
			{
			}

			return isFileSystemProject;
		}

		public static void CreateASPNETFileSystemProjectSubFolder( HttpContext context, string imageDir )
		{
			try
			{
				DirectoryInfo appPath = new DirectoryInfo( context.Request.PhysicalApplicationPath );

				PermissionSet pset = new PermissionSet( PermissionState.None );
				pset.AddPermission( new FileIOPermission( FileIOPermissionAccess.Write, appPath.FullName ) );
				// Write access is asserted only for the application folder, and any failure in
				// creating the folder is swallowed, so callers get no error.
				pset.Assert();
				DirectoryInfo newDir = Directory.CreateDirectory( appPath.FullName + imageDir );
				pset.Deny();
			}
			catch( Exception )
			{
			}
		}

		public static bool IsExpressChartType( ChartType chartType )
		{
			bool retVal = false;

			// Chart types not listed fall through and return false.
			switch( chartType )
			{
				case ChartType.Area2D:
				case ChartType.Area3D:
				case ChartType.AreaStacked2D:
				case ChartType.AreaStacked3D:
				case ChartType.AreaStackedFloating2D:
				case ChartType.AreaStackedPercent2D:
				case ChartType.AreaStackedPercent3D:
				case ChartType.Bar2D:
				case ChartType.BarSimple3D:
				case ChartType.BarStacked2D:
				case ChartType.BarStacked3D:
				case ChartType.BarStackedFloating2D:
				case ChartType.BarStackedFloating3D:
				case ChartType.BarStackedPercent2D:
				case ChartType.BarStackedPercent3D:
				case ChartType.BarZCluster3D:
				case ChartType.Line2D:
				case ChartType.Line3D:
				case ChartType.Pie2D:
				case ChartType.Pie3D:
					retVal = true;
					break;
			}

			return retVal;
		}

		public static bool IsExpressWidgetType( DeviceList deviceList )
		{
			bool retVal = true;

			foreach( DeviceBase device in deviceList )
			{
				// The check compares exact types, so subclasses of these four widgets are not
				// rejected, and an empty list returns true.
				if( device.GetType() == typeof( Meter ) ||
					device.GetType() == typeof( Slider ) ||
					device.GetType() == typeof( Thermometer ) ||
					device.GetType() == typeof( StopLight ) )
				{
					retVal = false;
					break;
				}
			}

			return retVal;
		}
	}
}
