/*
 * Collects the retro-spec providers reachable from an object's properties and keeps them as one
 * list with a selected default. The internal constructor walks the properties with
 * getRetroSpecProperties, tells each provider about this controller, picks the first as default,
 * then rejects a provider that appears twice. The default can only be changed to a provider
 * already in the list. Saving stores the default's provider ID in a Content object, and loading
 * picks the default again by that ID. Each instance also gets its own instance ID.
 */
using System;
using System.Collections.Generic;

using System.Text;
using PSerialization.Attributes;
using System.ComponentModel;
using Misc.Attributes;
using Misc.Collections.Generic;
using Misc.Diagnostics;
using Misc.Reflection;
using Misc.Exceptions;

namespace ParameterLib.RetroSpec
{
	/// <summary>
	/// Serializable.
	/// </summary>
	public class RetroSpecController : IRetroSpecController, IHasInstanceID
	{
		#region Serialization

		private readonly List<IRetroSpecProvider> m_retroSpecProviders;
		private IRetroSpecProvider m_default;

		List<IRetroSpecProvider> IRetroSpecController.RetroSpecProviders
		{
			// Returns a copy, so callers can change it without touching the controller's own list.
			get { return new List<IRetroSpecProvider>(m_retroSpecProviders); }
		}

		public int DefaultProviderID { get; set; }

		internal RetroSpecController(IRetroSpecController o)
			: this(getRetroSpecProperties(o))
		{
			m_default = (m_retroSpecProviders.Count > 0) ? m_retroSpecProviders[0] : null;

			Verify();
		}

		private void Verify()
		{
			// Test for duplicated paths.
			List<IRetroSpecProvider> testList = new List<IRetroSpecProvider>(m_retroSpecProviders.Count);
			// Checks each pair by reference identity, so the cost grows with the square of the
			// count, and the first repeated instance throws.
			foreach (IRetroSpecProvider provider in m_retroSpecProviders)
			{
				foreach (IRetroSpecProvider prev in testList)
				{
					if (ReferenceEquals(prev, provider))
						throw new InvalidStateException("Found aliased RetroSpec providers");
				}
				testList.Add(provider);
			}
		}

		private string Show()
		{
			StringBuilder sb = new StringBuilder();
			foreach (IRetroSpecProvider provider in m_retroSpecProviders)
			{
				sb.AppendLine(Show(provider));
			}
			return sb.ToString();
		}

		private void Dump()
		{
		}


		private static string Show(IRetroSpecProvider provider)
		{
			// A provider that lacks IHasInstanceID is shown with instance ID -1.
			int instanceID = (provider is IHasInstanceID) ? ((IHasInstanceID)provider).InstanceID : -1;
			return string.Format("[{0}] {1} {2} instanceID={3}",
				provider.RetroSpecProviderID, Reflection.Name.get(provider.GetType()), provider.ToString(), instanceID);
		}

		private static void AddProvider(List<IRetroSpecProvider> list, IRetroSpecProvider add)
		{
			list.Add(add);
		}

		private static void AddProviders(List<IRetroSpecProvider> list, IEnumerable<IRetroSpecProvider> add)
		{
			foreach (var x in add)
			{
				AddProvider(list, x);
			}
		}

		internal static IEnumerable<IRetroSpecProvider> getRetroSpecProperties(object o)
		{
			PropertyDescriptorCollection descs = TypeDescriptor.GetProperties(o);

			List<IRetroSpecProvider> deDuppedList = new List<IRetroSpecProvider>(descs.Count);
			foreach (PropertyDescriptor desc in descs)
			{
				// Any property whose attributes include a ShortHandPropertyAttribute or a subtype
				// is skipped before its value is read.
				if (desc.Attributes.ContainsSingleOfBase<ShortHandPropertyAttribute>())
					continue;

				// Whilst we are already doing reflection over the description/attributes of every property in the object,
				// we can also now, without needing a GetValue for each one, tell if that property is a nested container if IRetroSpecProviders.

				object subObj = desc.GetValue(o);

				// Next level retrospec. Can be just one, or 'any number'
				IRetroSpecProvider IBasic = subObj as IRetroSpecProvider;
				// One value can match more than one of these three interfaces, and then every
				// matching branch adds its providers.
				if (IBasic != null)
					AddProvider(deDuppedList, IBasic);

				IContainmentInheritanceContainer IContainer = subObj as IContainmentInheritanceContainer;
				// Container values are walked by this same method, so providers nested at any
				// depth end up in one flat list.
				if (IContainer != null)
					AddProviders(deDuppedList, getRetroSpecProperties(IContainer));

				IRetroSpecProviderContainer IMultiRetroSpecProperty = subObj as IRetroSpecProviderContainer;
				if (IMultiRetroSpecProperty != null)
					AddProviders(deDuppedList, getRetroSpecProperties(IMultiRetroSpecProperty));
			}

			// One final bit of deduping now since properties can several 'WillReferences' when using the IContainmentInheritance
			// system to flatten object structures.
			List<IRetroSpecProvider> deDuppedList2 = new List<IRetroSpecProvider>();
			// Keeps the first occurrence in order, using List.Contains equality, so for example
			// [A, B, A] becomes [A, B].
			foreach (IRetroSpecProvider prop in deDuppedList)
			{
				if (!deDuppedList2.Contains(prop))
					deDuppedList2.Add(prop);
			}

			return deDuppedList2;
		}


		public List<IRetroSpecProvider> RetroSpecProviders
		{
			get { return ((IRetroSpecController)this).RetroSpecProviders; }
		}


		/// <summary>
		/// Used by InspectionManager to enumerate the providers.
		/// </summary>
		public int ProviderCount
		{
			get
			{
				if (m_retroSpecProviders == null)
					return 0;

				return m_retroSpecProviders.Count;
			}
		}

		/// <summary>
		/// Adding hidden contractual serialization stuff.
		/// </summary>
		public class Content
		{
			[PSerializableAttribute]
			public int RetroSpecDefaultProviderID { get; set; }
		}

		#endregion

		/// <summary>
		/// Constructor for a RetroSpecController that manages a list of RetroSpec providers.
		/// </summary>
		private RetroSpecController(IEnumerable<IRetroSpecProvider> retroSpecProviders)
		{
			// The providers are copied before each one is handed this controller through
			// setRetroSpecController.
			m_retroSpecProviders = new List<IRetroSpecProvider>(retroSpecProviders);

			foreach (IRetroSpecProvider provider in retroSpecProviders)
			{
				provider.setRetroSpecController(this);
			}
			if (m_retroSpecProviders.Count > 0)
				m_default = m_retroSpecProviders[0];
		}

		IRetroSpecProvider IRetroSpecController.Default
		{
			get { return m_default; }

			set
			{
				// Only an instance held in the list, matched by reference, is accepted. Because
				// find returns null when nothing matches, assigning null always throws.
				if (find(value) == null)
					throw new ArgumentException("Passed instance not found in set of RetroSpec providers managed by this controller.");

				m_default = value;
			}
		}

		private IRetroSpecProvider find(IRetroSpecProvider instance)
		{
			return m_retroSpecProviders.Find(delegate(IRetroSpecProvider instance_)
				{
					return ReferenceEquals(instance, instance_);
				});
		}

		/// <summary>
		/// Callers must use the public overloads that take a Content object, since these interface
		/// versions always throw.
		/// </summary>
		void IRetroSpecController.OnSerialization()
		{
			throw new InvalidOperationException("Do not call this interface");
		}
		void IRetroSpecController.OnPostDeserialization()
		{
			throw new InvalidOperationException("Do not call this interface");
		}

		public void OnSerialization(Content content)
		{
			// With no default, -1 is stored.
			content.RetroSpecDefaultProviderID = (m_default != null) ? m_default.RetroSpecProviderID : -1;
		}

		public void OnPostDeserialization(Content content)
		{
			int id = content.RetroSpecDefaultProviderID;

			// An empty list leaves the default unchanged. Otherwise the default falls back to the
			// first provider, and the last provider whose ID matches wins. For example, with IDs
			// [3, 7], a stored 7 selects the second provider, and a stored -1 keeps the first.
			if (m_retroSpecProviders.Count > 0)
			{
				m_default = m_retroSpecProviders[0];

				for (int i = 0; i < m_retroSpecProviders.Count; i++)
				{
					if (m_retroSpecProviders[i] != null && m_retroSpecProviders[i].RetroSpecProviderID == id)
						m_default = m_retroSpecProviders[i];
				}
			}
		}

		#region implements IHasInstanceID

		int IHasInstanceID.InstanceID
		{
			get { return m_instanceID; }
		}

		/// <summary>
		/// The initializer runs once for each new controller, and Interlocked.Increment gives
		/// distinct IDs starting at 1, even across threads.
		/// </summary>
		private readonly int m_instanceID = getNextInstanceID();

		private static int nextInstanceID = 0;

		private static int getNextInstanceID()
		{
			return System.Threading.Interlocked.Increment(ref nextInstanceID);
		}

		#endregion
	}

}
