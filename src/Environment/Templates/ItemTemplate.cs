/*
 * Holds C# source text for an item class nested in a group class, which is nested in a system
 * class. It is filled in through #SystemName#, #GroupName#, #ItemName#, #ItemType#,
 * #ItemTypeName#, #ItemDescription#, #ItemDefaultValue# and #ItemAccessMethod#. Each generated
 * item keeps one static instance whose parent is the group's instance, and its static constructor
 * registers that instance with the group.
 */
using System;


namespace Environment.Templates
   {
   internal static class ItemTemplate
      {
      #region constants
      /// <summary>
      /// #ItemAccessMethod# must expand to a property header, because the text after it supplies
      /// the body: the getter returns EffectiveValue and the setter calls SetValue. #ItemType# is
      /// joined to "Item" to name the base class.
      /// </summary>
      internal const String Template =
@"$using System;$using System.Collections.Generic;$using System.Linq;$using System.Text;$using System.ComponentModel;$$namespace Environment${$   public partial class #SystemName# : Environment.System$   {$      public partial class #GroupName# : Environment.Group$      {$$         //----------------#ItemName# ------------------$$$         //forces static construction of #ItemName# during JIT compilation of #GroupName#$         protected #ItemName# #ItemName#Instance = #ItemName#.TheInstance;$$         /// <summary>#ItemDescription#</summary>$         public class #ItemName# : Environment.#ItemType#Item$         {$$            internal override string Description { get { return ""#ItemDescription#""; } }$$            internal override #ItemTypeName# DefaultValue { get { return #ItemDefaultValue#; } }$$            internal override string Name { get { return ""#ItemName#""; } }$            internal override string ShortName { get { return Name; } }$$            #ItemAccessMethod#$            {$               get { return TheInstance.EffectiveValue; }$               set { TheInstance.SetValue(value); }$            }$$            // construction stuff ...$$            internal static #ItemName# TheInstance { get { return s_theInstance; } }$            static readonly #ItemName# s_theInstance = new #ItemName#(#GroupName#.TheInstance);$$            public #ItemName#(#GroupName# parent) : base(parent)$            { }$$            static #ItemName#()$            {$               #GroupName#.registerSubNode(typeof(#GroupName#), TheInstance);$            }$$         }$$        //----------------END #ItemName# ------------------$$      }$   }$}";
      #endregion
      }
   }
