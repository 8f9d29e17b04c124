/*
 * Keeps the min/max validators of grid properties in step with interval constraints. Registration
 * records subscribe constraintChanged to an object's ConstraintChanged event, or bind a sibling
 * refresh to an owner's value-changed event through reflection, and stay in a list until
 * unregisterAll detaches them. When a constraint changes, the sender's tags for this handler's
 * tree name the grid properties to refresh. For each one, applyItemConstraint climbs the property
 * tree to the nearest constraint and copies its Min_ and Max_ into the validator.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using VisualHint.SmartPropertyGrid;
using static SmartPropertyGridExtendedLib.PropertyGrid;
using Misc.Diagnostics;
using Misc.Exceptions;
using Misc.Collections.Generic;
using Misc.Tagging;
using LimitsLib.Constraints;
using SmartPropertyGridExtendedLib.Tagging;
using LimitsLib.Attributes;
using Misc.Reflection;



namespace SmartPropertyGridExtendedLib.DynamicConstraints
{
public class ConstraintHandler
    {
    #region HandlerInfo Classes

    /// <summary>
    /// One registration record: each subclass attaches a callback to an event on construction and
    /// detaches it in unregister, so ConstraintHandler can undo every subscription it made from its
    /// list.
    /// </summary>
    abstract class HandlerInfo
        {
        protected readonly ConstraintHandler m_outer;
        protected readonly EventHandler       m_eventHandler;
        public abstract void unregister();
        protected HandlerInfo(ConstraintHandler outer)
            {
            ArgumentCheck.FailOnNullR(0, outer);
            m_outer = outer;
            // The delegate is built once and stored, so unregister removes the same instance that
            // the constructor added.
            m_eventHandler = new EventHandler(outer.constraintChanged);
            }


        /// <summary>
        /// Listens to ConstraintChanged of an IIntervalConstrained; the constructor subscribes
        /// immediately, so creating the object is the registration.
        /// </summary>
        public class Constraint
            : HandlerInfo
            {
            private readonly IIntervalConstrained              m_constrained;

            public Constraint(ConstraintHandler                outer,
                               IIntervalConstrained            constrained)
                : base(outer)
                {
                ArgumentCheck.FailOnNullR(1, constrained);
                m_constrained = constrained;
                constrained.ConstraintChanged += m_eventHandler;
                }

            public override void unregister()
                {
                m_constrained.ConstraintChanged -= m_eventHandler;
                }
            }

        /// <summary>
        /// Accepts any IInterval but subscribes only when it also implements IIntervalConstrained;
        /// for a plain interval both construction and unregister do nothing.
        /// </summary>
        public class Interval
            : HandlerInfo
            {
            private readonly IInterval                         m_interval;

            public Interval(ConstraintHandler                  outer,
                             IInterval                          interval)
                : base(outer)
                {
                ArgumentCheck.FailOnNullR(1, interval);
                m_interval = interval;
                var iicInterval = interval as IIntervalConstrained;
                if (iicInterval != null)
                    {
                    iicInterval.ConstraintChanged += m_eventHandler;
                    }
                }

            public override void unregister()
                {
                var iicInterval = m_interval as IIntervalConstrained;
                if (iicInterval != null)
                    {
                    iicInterval.ConstraintChanged -= m_eventHandler;
                    }
                }
            }

        /// <summary>
        /// Refreshes the min/max validators of named sibling properties whenever the owning object
        /// raises a chosen value-changed event, so a change to one property re-limits the others.
        /// </summary>
        public class SiblingConstraints
            : HandlerInfo
            {
            public override void unregister()
                {
                m_valueChangeEventInfo.RemoveEventHandler(m_valueChangedSource, m_valueChangedCallback);
                }

            private Delegate       m_valueChangedCallback;
            private EventInfo      m_valueChangeEventInfo;
            private object         m_valueChangedSource;
            private List<PropertyTree.PreNode> m_siblings;

            public SiblingConstraints(ConstraintHandler          outer,
                                       PropertyTree.PreNode       node)
                : base(outer)
                {
                // The attribute on the triggering property names both the event to listen to and
                // the siblings to refresh.
                UpdatesConstraintOnSiblingsAttribute ua = node.Property.Descriptor.Attributes.FindSingleOfBase<UpdatesConstraintOnSiblingsAttribute>();
                PropertyItem                    propItem = node.Property;
                Type                        ownerType = propItem.Descriptor.ComponentType;
                BindingFlags                flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                // Looks the event up on the declaring component type, public or non-public,
                // instance members only.
                m_valueChangeEventInfo = ownerType.GetEvent(ua._ValueChangedEventName, flags);
                // Binds this instance's Event_ValueChanged by name, case-sensitively, and throws
                // if its signature does not fit the event's handler type.
                m_valueChangedCallback = Delegate.CreateDelegate(m_valueChangeEventInfo.EventHandlerType,
                                                                  this,
                                                                  "Event_ValueChanged",
                                                                  false,
                                                                  true);

                // The event source is the parent property's value, the object owning this
                // property; it is kept so unregister detaches from that same instance.
                m_valueChangedSource = propItem.Parent.getValue();
                m_valueChangeEventInfo.AddEventHandler(m_valueChangedSource, m_valueChangedCallback);


                object ownerOfNode = propItem.Owner;
                m_siblings = new List<PropertyTree.PreNode>();
                // Siblings are children of the same parent node that share this property's owner
                // object and whose descriptor name is listed in the attribute; listed names with
                // no matching child are simply not collected.
                foreach (PropertyTree.PreNode nd in node.Parent.Children)
                    {
                    PropertyItem ndPropItem = nd.Property;
                    if (object.ReferenceEquals(ndPropItem.Owner, ownerOfNode) &&
                        ua._SiblingNames.Contains(ndPropItem.Descriptor.Name))
                        {
                        m_siblings.Add(nd);
                        }
                    }
                }

            /// <summary>
            /// Each sibling's validator is cast to PropertyValidatorMinMax and its value to
            /// IIntervalConstrained; the validator bounds are then copied from that value's current
            /// constraint.
            /// </summary>
            void Event_ValueChanged(object sender, EventArgs args)
                {
                foreach (PropertyTree.PreNode nd in m_siblings)
                    {
                    PropertyValidatorMinMax         vMinMax = (PropertyValidatorMinMax)nd.AssociatedGridProperty.Value.Validator;
                    PropertyItem                    itemProp = nd.Property;
                    object                          value = itemProp.getValue();
                    IIntervalConstrained            iconstr = value as IIntervalConstrained;
                    vMinMax.Min = (IComparable)iconstr.Constraint_.Min_;
                    vMinMax.Max = (IComparable)iconstr.Constraint_.Max_;
                    }
                }
            }
        }

    #endregion

    /// <summary>
    /// Every live registration; unregisterAll detaches each one and empties the list.
    /// </summary>
    private readonly List<HandlerInfo> m_handlerInfos = new List<HandlerInfo>();
    /// <summary>
    /// Tree this handler serves; constraintChanged ignores tags attached to the same object that
    /// point into other trees.
    /// </summary>
    private readonly PropertyTree m_tree;

    #region Construction
    public ConstraintHandler(PropertyTree tree)
        {
        ArgumentCheck.FailOnNullR(0, tree);
        m_tree = tree;
        }
    #endregion

    #region Public Interface


    /// <summary>
    /// Registering the same object twice creates two subscriptions, so constraintChanged then runs
    /// twice for one event.
    /// </summary>
    internal void register(IIntervalConstrained ivalConstrained)
        {
        HandlerInfo.Constraint hi = new HandlerInfo.Constraint(this, ivalConstrained);
        m_handlerInfos.Add(hi);
        }

    internal void register(IInterval ival)
        {
        HandlerInfo.Interval hi = new HandlerInfo.Interval(this, ival);
        m_handlerInfos.Add(hi);
        }

    /// <summary>
    /// Subscribes at once to the owner's value-changed event named by the node's
    /// UpdatesConstraintOnSiblingsAttribute.
    /// </summary>
    public void registerSiblingConstraints(PropertyTree.PreNode node)
        {
        HandlerInfo.SiblingConstraints scs = new HandlerInfo.SiblingConstraints(this, node);
        m_handlerInfos.Add(scs);
        }

    /// <summary>
    /// Detaches every recorded subscription, then clears the list so the handler can register
    /// again; if an unregister throws, the list is left uncleared.
    /// </summary>
    public void unregisterAll()
        {
        foreach(HandlerInfo hi in m_handlerInfos)
            {
            hi.unregister();
            }
        m_handlerInfos.Clear();
        }

    /// <summary>
    /// Copies the bounds of the nearest interval constraint into the grid property's min/max
    /// validator. The property's Tag must be a TagInfo; category rows have none and are rejected.
    /// </summary>
    public void applyItemConstraint(Property prop)
        {
        ArgumentCheck.FailOnNullR(0, prop);
        //------------------------------------------------------------------------------------
        TagInfo             ti = prop.Tag as TagInfo;
        if (ti == null)
            {
            throw new InvalidOperationException("Cannot apply an item constraint to a category");
            }

        // First candidate: the node's own value, when it carries a constraint.
        object              obj = ti.Node.Property.getValue();
        IIntervalConstraint iConstr = null;
        IIntervalConstrained    iicConstr = obj as IIntervalConstrained;
        if (iicConstr != null)
            {
            iConstr = iicConstr.Constraint_;
            }


        var                 nd              = ti.Node;
        var                 ndIe            = nd._IntervalElementInfo;
        var                 prp             = nd.Property;
        var                 pIt             = prp.Parent;
        // Otherwise walk up the parent chain; at each level a value that is itself an
        // IIntervalConstraint wins, else the Constraint_ of an IIntervalConstrained value. If the
        // node's own value already supplied one, the loop never runs and pIt stays the direct
        // parent; after a hit, pIt is the level where it was found. For example, a plain number
        // inside a constrained interval object takes that object's constraint.
        for (; iConstr == null && pIt != null; pIt = pIt.Parent)
            {
            iConstr = pIt.getValue() as IIntervalConstraint;
            if (iConstr != null)
                {
                break;
                }

            iicConstr = pIt.getValue() as IIntervalConstrained;
            if (iicConstr != null)
                {
                iConstr = iicConstr.Constraint_;
                }

            if (iConstr != null)
                {
                break;
                }
            }
        // For interval element nodes, the constraint of pIt's value, when that value is
        // IIntervalConstrained, replaces whatever was found above.
        if (ndIe != null)      //If the relevant node also has Interval Element Info
            {
            IIntervalConstrained iic = pIt.getValue() as IIntervalConstrained;
            if (iic != null)
                {
                iConstr = iic.Constraint_;
                }
            }

        // Reaching the root with nothing found is an error, not a silent skip.
        if (iConstr == null)
            {
            throw new InvalidStateException("No constraint found.");
            }

        // Both bounds must be IComparable because the validator stores them as such; these checks
        // run even when the property has no validator to update.
        IComparable min = iConstr.Min_ as IComparable;
        if (min == null)
            {
            throw new AssertionFailedException();
            }
        IComparable max = iConstr.Max_ as IComparable;
        if (max == null)
            {
            throw new AssertionFailedException();
            }

        //---------------------------------------------------------------------
        if (prop.Value.Validator != null)
            {
            ((PropertyValidatorMinMax)prop.Value.Validator).Max = max;
            ((PropertyValidatorMinMax)prop.Value.Validator).Min = min;
            }
        }

    #endregion

    /// <summary>
    /// Shared handler for every ConstraintChanged subscription. The sender must be an
    /// IIntervalConstrained with a constraint and at least one tag, and the tags decide which grid
    /// properties are refreshed. Any failure, including these checks, is rethrown as a plain
    /// Exception wrapping the cause, so whoever raised the event sees "Call failed".
    /// </summary>
    private void constraintChanged(object caller, EventArgs e)
        {
        try
            {
            if (caller == null)
                {
                throw new AssertionFailedException();
                }
            IIntervalConstrained constrained = caller as IIntervalConstrained;
            if (constrained == null)
                {
                throw new ArgumentException(string.Format("Expected the argument - {0} - to implement {1}",
                                                                InstanceInfo.get(caller),
                                                                typeof(IIntervalConstraint).Name));
                }

            if (constrained.Constraint_ == null)
                {
                throw new InvalidStateException("Constraint not set");
                }

            //--------------------------------------------------------
            //Find the relevant tags
            IEnumerable<Tag> tags = Tagger.getTags(caller);
            // An untagged sender cannot be mapped to any grid row, so it is treated as a fault.
            if (tags == null || tags.Count() == 0)
                {
                throw new InvalidStateException("Constraint handler called for object {0} but no tag has been set", InstanceInfo.get(caller));
                }

            //In reality: at most one tag of each type below will be present - the switch
            //            statement below takes care of this: that there is at most
            //            one tag of each type
            GridPropertyValueTag    pvt = null;
            NodeTag                 nt = null;
            List<MinMaxPropertiesTag> mmPropTags = new List<MinMaxPropertiesTag>();
            // Splits the tags by kind, keeping only those tied to this handler's tree.
            foreach(var tag in tags)
                {
                GridPropertyValueTag gpvtag = tag as GridPropertyValueTag;
                if (gpvtag != null && gpvtag.TagInfo.Node.Tree == m_tree)
                    {
                    var tagInfo = gpvtag.TagInfo;
                    // Both tags were already filtered to m_tree, so any second
                    // GridPropertyValueTag for this tree throws.
                    if (pvt != null && pvt.TagInfo.Node.Tree == tagInfo.Node.Tree)
                        {
                        throw new InvalidStateException("Multiple tags of type {0} applying to tree {1} are attached to instance {2} .",
                                                            Reflection.Name.get(typeof(GridPropertyValueTag)),
                                                            tagInfo.Node.Tree,
                                                            InstanceInfo.get(caller));
                        }
                    pvt = gpvtag;
                    }
                NodeTag ntag = tag as NodeTag;
                if (ntag != null && ntag.Node_.Tree == m_tree)
                    {
                    // Same rule for NodeTag: at most one per tree.
                    if (nt != null && nt.Node_.Tree == ntag.Node_.Tree)
                        {
                        throw new InvalidStateException("Multiple tags of type {0} applying to tree {1} are attached to instance {2} .",
                                                            Reflection.Name.get(typeof(NodeTag)),
                                                            nt.Node_.Tree,
                                                            InstanceInfo.get(caller));
                        }
                    nt = ntag;
                    }
                MinMaxPropertiesTag     mmtag = tag as MinMaxPropertiesTag;
                if (mmtag != null)
                    {
                    // A MinMaxPropertiesTag belongs to the tree of its min/max property's TagInfo
                    // node; the cast throws if that Tag is not a TagInfo.
                    TagInfo             ti = (TagInfo)mmtag.MinMaxProperty.Tag;
                    if (m_tree == ti.Node.Tree)
                        {
                        mmPropTags.Add(mmtag);
                        }
                    }
                }

            //-------------------------------------------------------------------------------------------------------
            //Check for conflicts between the tags of identical Type and Value
            for (int i = 0; i < mmPropTags.Count;i++)
                {
                MinMaxPropertiesTag     iTag = mmPropTags[i];
                // Pairwise check: two tags with the same IsMin value throw, so at most one Min and
                // one Max tag survive, leaving zero to two entries.
                for (int j = i + 1; j < mmPropTags.Count;j++)
                    {
                    MinMaxPropertiesTag         jTag = mmPropTags[j];
                    if (jTag.IsMin == iTag.IsMin)
                        {
                        throw new InvalidStateException("Multiple tags of type {0} applying to tree {1} and specifying the same value {2} are attached to instance {3} .",
                                                            Reflection.Name.get(typeof(MinMaxPropertiesTag)),
                                                            m_tree,
                                                            iTag.IsMin ? "(Min)" : "(Max)",
                                                            InstanceInfo.get(caller));
                        }
                    }
                }

            //-------------------------------------------------------------------------------------------------------
            //Now re-apply the constraints
            if (pvt != null)
                {
                // Each collected property is refreshed through applyItemConstraint, which finds
                // the constraint from the property's own node rather than from the sender.
                applyItemConstraint(pvt.GridProperty);
                }
            // A node tag is applied only when its node currently has a grid property attached.
            if (nt != null && nt.Node_.AssociatedGridProperty != null)
                {
                applyItemConstraint(nt.Node_.AssociatedGridProperty);
                }
            foreach (var mp in mmPropTags)
                {
                applyItemConstraint(mp.MinMaxProperty);
                }
            foreach (var mp in mmPropTags)
                {
                applyItemConstraint(mp.MinMaxProperty);
                }
            }
        catch (Exception exc)
            {
            throw new Exception("Call failed", exc);
            }
        }

    }




}
