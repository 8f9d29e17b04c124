/*
 * Declares the tree node used by the discovery overview form and the node kinds it distinguishes.
 * Each node carries its kind and its lane, module and device indices, plus either a fixed Name or
 * a translatable Msg with an optional MAC address, and recomputes its Text whenever one of these
 * changes. The constructors are private, so nodes are created only through the nested Factory. The
 * Factory holds weak references, so it can list every node still alive without keeping any of them
 * alive.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LidorSystems.IntegralUI;
using PopupDialogLib;
using Selmerix.Localization; 
using Environment;
using GUIElementsLib;

namespace DiscoveryLib
{
	public partial class FormDiscoveryOverview : Form, PopupDialogLib.IBackground
	{
		class DiscoveryTreeNode : LidorSystems.IntegralUI.Lists.TreeNode

		{
			private NodeType m_NodeType;
			private int m_LaneIndex;
			private int m_moduleIndex;
			private int m_DeviceIndex;
			
			private Selmerix.Localization.Msg m_msgDisplayText;
			private MACAddress m_macAddress;
			private Selmerix.Localization.Name m_displayName;

			public NodeType Type { get { return m_NodeType; } set { m_NodeType = value; } }
			public int LaneIndex { get { return m_LaneIndex; } set { m_LaneIndex = value; } }
			public int ModuleIndex { get { return m_moduleIndex; } set { m_moduleIndex = value; } }
			public int DeviceIndex { get { return m_DeviceIndex; } set { m_DeviceIndex = value; } }
			/// <summary>
			/// The setter refreshes Text so that the MAC suffix appears or disappears at once.
			/// </summary>
			public MACAddress _MACAddress { get { return m_macAddress; } set { m_macAddress = value; UpdateDisplayText(); } }

			/// <summary>
			/// Setting a Name clears the Msg, and SetDisplayText does the reverse, so only one text
			/// source is active at a time.
			/// </summary>
			public void SetDisplayName(Name name)
			{
				m_displayName = name;
				m_msgDisplayText = null;
				UpdateDisplayText();
			}
			public void SetDisplayText(Msg msg)
			{
				m_displayName = null;
				m_msgDisplayText = msg;
				UpdateDisplayText();
			}
			public void UpdateDisplayText()
			{
				// A Name wins outright and no MAC suffix is added. Otherwise a translated Msg
				// "Camera" with a MAC gives "Camera - " followed by MACToString, and a missing Msg
				// gives "(null)".
				if (null != m_displayName) { this.Text = m_displayName; }
				else
				{
					var displayName = (m_msgDisplayText != null) ? m_msgDisplayText.ToTranslatedString() : "(null)";

					if (m_macAddress != default(MACAddress))
					{
						displayName += " - " + m_macAddress.MACToString();
					}

					this.Text = displayName;
				}
			}
			/// <summary>
			/// Nodes built from a Name have no MAC and start as SystemNode with all indices zero.
			/// </summary>
			private DiscoveryTreeNode(Name displayName)
			{
				m_msgDisplayText = null;
				m_macAddress = null;
				m_displayName = displayName;
				m_NodeType = NodeType.SystemNode;
				m_LaneIndex = 0;
				m_moduleIndex = 0;
				m_DeviceIndex = 0;
				UpdateDisplayText();
			}
			private DiscoveryTreeNode(Msg msgDisplayText, MACAddress macAddress)

			{
				m_msgDisplayText = msgDisplayText;
				m_macAddress = macAddress;
				m_NodeType = NodeType.SystemNode;
				m_LaneIndex = 0;
				m_moduleIndex = 0;
				m_DeviceIndex = 0;
				UpdateDisplayText();
			}

			/// <summary> Inner class that knows how to create DiscoveryTreeNodes and also keeps track of all of the nodes it has created. </summary>
			public class Factory
			{
				/// <summary>
				/// Weak references let nodes removed from the tree be collected; dead entries stay
				/// in the list until Compact runs.
				/// </summary>
				readonly List<WeakReference> m_createdTreeNodes = new List<WeakReference>();

				public DiscoveryTreeNode Create(Name displayName)
				{
					var node = new DiscoveryTreeNode(displayName);
					m_createdTreeNodes.Add(new WeakReference(node));
					return node;
				}
				public DiscoveryTreeNode Create(Msg msgDisplayText, MACAddress macAddress)
				{
					var node = new DiscoveryTreeNode(msgDisplayText, macAddress);
					m_createdTreeNodes.Add(new WeakReference(node));
					return node;
				}

				public List<DiscoveryTreeNode> GetAllNodes() 
				{
					// Capacity is taken from the count, which includes dead entries, so the result
					// may hold fewer items.
					var results = new List<DiscoveryTreeNode>(m_createdTreeNodes.Count);
					foreach(var wr in m_createdTreeNodes) 
					{
						if (wr.IsAlive)
						{
							try
							{
								results.Add((DiscoveryTreeNode)wr.Target);
							}
							catch (InvalidOperationException)
							{ } // oops, the object must have been killed by GC since we checked IsAlive.  No big deal.
						} // else this node is no longer alive
					}
					return results;
				}

				/// <summary>
				/// Survivors are copied to a temporary list first, because removing items from a
				/// List while it is being enumerated with foreach throws.
				/// </summary>
				public void Compact() 
				{
					// remove  any node that is no longer alive
					var tmp = new List<WeakReference>();
					foreach(var wr in m_createdTreeNodes)
					{
						if (wr.IsAlive) { tmp.Add(wr); }
					}
					// move back into master list
					m_createdTreeNodes.Clear();
					m_createdTreeNodes.AddRange(tmp);
				}
			}
		}

		/// <summary>
		/// Both constructors start every node as SystemNode; callers set Type afterwards.
		/// </summary>
		enum NodeType
		{
			SystemNode,
			LaneNode,
			PartTrackerNode,
			InspectionModuleNode,
			CameraNode,
			LightingControllerBoardNode,
			GatewayNode,
			BrinoRelControllerNode,
			UnassignedFolder
		}
	}
}
