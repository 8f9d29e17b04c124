/*
 * Resolves icon enum items to resource names, and device icons to themed icons, through attributes
 * on the enum fields. IconResource.GetResourceName requires exactly one of ResourceNameAttribute
 * or DefaultResourceAttribute on an item. DeviceIcons fills a per-instance lookup for the
 * DeviceIcon values on first use.
 */
using System;
using System.Collections.Generic;

using Misc.Enumerations;
using Misc.Collections.Generic;

using DeviceIconAttributeHandling = Misc.Attributes.AttributeHandling.EnumItemAttributes;
using Misc.Attributes.AttributeHandling;
namespace IntellispecResources {
	/// <summary>
	/// Links a DeviceIcon item to the themed icon it shows.
	/// </summary>
	class IconResourceAttribute: Attribute {
		public readonly AllThemedIcons Icon;

		public IconResourceAttribute(AllThemedIcons icon) {
			Icon = icon;
		}
	}

	public class IconResource {

		public static string GetResourceName(AllThemedIcons icon) {
			var attributes = DeviceIconAttributeHandling.getCustomAttributes(icon);
			var resourceName = attributes.FindSingleOfBase<ResourceNameAttribute>();
			var defaultImage = attributes.FindSingleOfBase<DefaultResourceAttribute>();
			if (resourceName != null && defaultImage != null) {
				throw new Misc.Exceptions.AttributeUsageException("{0}.{1} cannot have both {2} and {3} as an attribute.",
					typeof(AllThemedIcons).Name, icon,
					typeof(ResourceNameAttribute).Name, typeof(DefaultResourceAttribute).Name);
			}
			if (resourceName == null && defaultImage == null) {
				throw new Misc.Exceptions.AttributeUsageException("{0}.{1} must have either {2} or {3} as an attribute.",
					typeof(AllThemedIcons).Name, icon,
					typeof(ResourceNameAttribute).Name, typeof(DefaultResourceAttribute).Name);
			}
			if (resourceName != null) {
				return resourceName._Name;
			}
			else {
				// An item marked with DefaultResourceAttribute takes the IconNotFound name.
				// IconNotFound itself must therefore carry a ResourceNameAttribute, or this
				// recursion does not end.
				return GetResourceName(AllThemedIcons.IconNotFound);
			}
		}
	}

	class DeviceIcons {
		/// <summary>
		/// A caching entry that maps device icons to themed icons.
		/// </summary>
		Dictionary<DeviceIcon, AllThemedIcons> m_themedIconByDeviceIcon = new Dictionary<DeviceIcon, AllThemedIcons>();

		internal AllThemedIcons GetThemedIcon(DeviceIcon deviceIcon) {
			// The first miss fills the map for every DeviceIcon at once. Items without an
			// IconResourceAttribute map to IconNotFound.
			if (!m_themedIconByDeviceIcon.ContainsKey(deviceIcon)) {
				foreach (DeviceIcon dev in Enum.GetValues(typeof(DeviceIcon))) {
					var selectedThemedIcon = EnumGUITools.EnumGetItemAttribute<IconResourceAttribute>(dev);
					if (selectedThemedIcon != null) {
						m_themedIconByDeviceIcon.Add(dev, selectedThemedIcon.Icon);
					}
					else {
						m_themedIconByDeviceIcon.Add(dev, AllThemedIcons.IconNotFound);
					}
				}
			}

			return m_themedIconByDeviceIcon[deviceIcon];
		}
	}
}
