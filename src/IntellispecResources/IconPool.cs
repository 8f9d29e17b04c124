using System.Drawing;
using System.Resources;
using GUIElementsLib;
using IntellispecResources.Themes;
using Misc.Enumerations;
using Misc.GUI;
using Misc.Collections.Generic;
using PoolIconHandling = Misc.Attributes.AttributeHandling.EnumItemAttributes;
using System.Windows.Forms;
using Misc.Exceptions;

namespace IntellispecResources {
	/// <summary>
	/// Use this class for accessing icon images. The images are local to IntellispecResources project. 
	/// Do not confuse with "Icons" project.
	/// </summary>
	public static class IconPool {
		static Image s_DefaultImage;

		/// <summary>
		/// We purposefully avoided singletons in favor for static methods (because of ergonomics issue plus the fact that 
		/// reliable singleton implementation was complicated). Now, singletons can `ResourcesAssembly` will be loaded at
		/// very beginning of application (prior to this class being used)
		/// </summary>
		public static void EnsureLoaded() {
			// Forces the theme manager to initialize up front instead of on the first image
			// lookup.
			ThemesManagerV2.Instance().EnsureInitialized();
		}

		/// <summary>
		/// get a file name that is being used for a given image
		/// </summary>
		/// <param name="poolIcon"></param>
		/// <returns></returns>
		public static string GetResourceName(PoolIcon poolIcon) {
			// Exactly one of ResourceNameAttribute or DefaultResourceAttribute is required; both
			// or neither throws AttributeUsageException.
			var attributes = PoolIconHandling.getCustomAttributes(poolIcon);
			var resourceName = attributes.FindSingleOfBase<ResourceNameAttribute>();
			var defaultImage = attributes.FindSingleOfBase<DefaultResourceAttribute>();
			if (resourceName != null && defaultImage != null) {
				throw new AttributeUsageException("{0}.{1} cannot have both {2} and {3} as an attribute.",
					typeof(PoolIcon).Name, poolIcon,
					typeof(ResourceNameAttribute).Name, typeof(DefaultResourceAttribute).Name);                
			}
			if (resourceName == null && defaultImage == null) {
				throw new AttributeUsageException("{0}.{1} must have either {2} or {3} as an attribute.",
					typeof(PoolIcon).Name, poolIcon,
					typeof(ResourceNameAttribute).Name, typeof(DefaultResourceAttribute).Name);
			}
			if (resourceName != null) {
				return resourceName._Name;
			}
			else {
				// IconNotFound must carry ResourceNameAttribute itself; if it were marked as
				// default, this call would recurse without end.
				return GetResourceName(PoolIcon.IconNotFound);
			}
		}

		public static Image GetImage(PoolIcon ico) {
			return getImage(ico);
		}
		
		public static Image getImage(PoolIcon ico) {
			// The fallback image is fetched once, on the first call, and reused for every later
			// lookup.
			if (s_DefaultImage == null) {
				s_DefaultImage = ThemesManagerV2.Instance()
					.GetImage(PoolIcon.IconNotFound);
			}

			return GetImage(ico, s_DefaultImage);
		}

		public static Image GetImage(PoolIcon ico, Image defaultImage) {
			var rv = ThemesManagerV2.Instance().GetImage(ico, defaultImage);
			// The theme manager's result must be a Bitmap or null, otherwise this cast throws.
			return ThemesHelper.GetVeldevelImage(ico.ToString(), (Bitmap)rv);
		}

		public static ImageList GetImageList(ImageList imgList) {
			ThemesManagerV2 T = ThemesManagerV2.Instance();
			if (imgList == null) {
				imgList = new ImageList();
			}
			// Appends to the given list without clearing it, so indices match PoolIcon order only
			// when the list started empty.
			foreach (var p in EnumHelper.getItems<PoolIcon>()) {
				imgList.Images.Add(T.GetImage(p));
			}

			return imgList;
		}
	}

}
