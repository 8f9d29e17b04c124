/*
 * Lets the user pick a sensor when an inspection module has more than one, selects the tree node
 * for a given lane, module or device, shows the current time on each timer tick, and routes the OK
 * and Cancel control buttons to their handlers. Button handling sends every exception to the
 * default handler and rethrows only when that handler returns true.
 */
using System;
using System.Windows.Forms;
using Misc.Exceptions;
using PopupDialogLib;

namespace DiscoveryLib
{
	public partial class FormDiscoveryOverview : Form, IBackground
    {
        /// <summary>
        /// Prompts the user to select between the available sensors on a 
        /// specific device.
        /// </summary>
        /// <param name="LaneNumber">LaneNumber the device belongs to.</param>
        /// <param name="InspectNumber">Device number</param>
        /// <returns>Index of selected sensor or -1.</returns>
        private int GetSensorIndex(int LaneNumber, int InspectNumber)
        {
            // Starting at 0 means a module with one sensor or none returns index 0 without showing
            // any dialog.
            int NewSensorIndex = 0;

            if(DiscoveryConfiguration.LaneConfiguration[LaneNumber].
                InspectionModuleConfiguration[InspectNumber].NumberOfSensors > 1)
            {
                // The using block disposes the dialog after ShowDialog returns, because a form
                // shown modally is not disposed when it closes.
                using(FormWhichSensor f = new FormWhichSensor(LaneNumber, InspectNumber))
                {
                    if(f.ShowDialog(this) == DialogResult.OK)
                    {
                        NewSensorIndex = f.SensorIndex;
                    }
                    else
                    {
                        // Any result other than OK, such as Cancel, gives -1 so the caller can
                        // tell that the user backed out.
                        NewSensorIndex = -1;
                    }
                }
            }
            return NewSensorIndex;
        }

        /// <summary>
        /// Finds the tree node that represents a certain device and 
        /// selects it in the list view.
        /// </summary>
        private void SelectNode(
            NodeType Type,
            int LaneNumber,
            int InspectNumber,
            int DeviceNumber)
        {
            // Linear search over the flattened node list: the first matching node is selected and
            // the method returns at once. If nothing matches, the current selection stays as it
            // is.
            for(int i = 0; i < treeViewSystem.FlatNodes.Count; i++)
            {
                DiscoveryTreeNode n = (DiscoveryTreeNode)treeViewSystem.FlatNodes[i];

                // Select the right node
                if(n.Type == Type)
                {    
                    // Lane nodes compare only the lane index, module nodes add the module index,
                    // and all other node types also compare the device index. For example, a
                    // module node with lane 1 and module 2 matches whatever DeviceNumber is
                    // passed.
                    if(n.Type == NodeType.LaneNode)
                    {
                        if(LaneNumber == n.LaneIndex)
                        {
                            treeViewSystem.SelectedNode = n;
                            return;
                        }
                    }
                    else if(n.Type == NodeType.InspectionModuleNode)
                    {
                        if(LaneNumber == n.LaneIndex && InspectNumber == n.ModuleIndex)
                        {
                            treeViewSystem.SelectedNode = n;
                            return;
                        }
                    }                    
                    else
                    {
                        if(LaneNumber == n.LaneIndex && 
                            InspectNumber == n.ModuleIndex && 
                            DeviceNumber == n.DeviceIndex)
                        {
                            treeViewSystem.SelectedNode = n;
                            return;
                        }
                    }
                }
            }
        }

        #region EVENT HANDLERS

        private void Event_form_UpdateTree(object sender, EventArgs e)
        {
            UpdateTree();
        }

        private void Event_timerUpdate_Tick(object sender, EventArgs e)
        {
            // Refreshes the date and time label on every tick.
            lblDateTime.Text = Misc.Text.TimeAndDate.Format(DateTime.Now);
        }

        private void Event_ucControlButtons_ButtonClicked(
            object sender, 
            ControlButtonClickedEventArgs e)
        {
            try
            {
                switch(e.ButtonClicked)
                {
                    case ControlButton.BtnCancel:
                        this.OnCancel();
                        break;
                    case ControlButton.BtnOk:
                        this.OnOK();
                        break;
                    default:
                        // A button other than OK or Cancel raises this exception, which the catch
                        // below passes to the default handler.
                        throw new IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch(System.Exception ex)
            {
                // A bare throw keeps the original stack trace. When Handle returns false, the
                // exception is swallowed here.
                if(DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // Runs in both cases so the base form can release its own resources.
            base.Dispose( disposing );
        }

        #endregion
    }
}
