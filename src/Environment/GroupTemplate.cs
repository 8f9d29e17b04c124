/*
 * Holds C# source text for a group class, with #SystemName#, #GroupName# and #GroupDescription#
 * placeholders to be filled in. The generated group is a nested partial class inside its system's
 * partial class. It keeps one static instance whose parent is the system's own instance.
 */
using System;

namespace Environment
   {
   internal static class GroupTemplate
      {

      #region constants

      /// <summary>
      /// In the generated code, the s_theInstance initializer runs before the static constructor
      /// body. So TheInstance already exists when it is registered with the system and
      /// setParentOnSubNodes is then called on it. Doubled quotes produce single quotes in this
      /// verbatim string.
      /// </summary>
      internal const String Template =
@"using System;$using System.Collections.Generic;$using System.Linq;$using System.Text;$using System.ComponentModel;$$namespace Environment${$$   public partial class #SystemName# : Environment.System$   {$$      //forces static construction of #GroupName# during JIT compilation of #SystemName#$      protected #GroupName# #GroupName#Instance = #GroupName#.TheInstance;$$$      /// <summary>#GroupDescription#</summary>$      public partial class #GroupName# : Environment.Group$      {$         internal override string Name { get { return ""#GroupName#""; } }$         internal override string ShortName { get { return Name; } }$$         internal override string Description { get { return s_description; } }$         static readonly string s_description = ""#GroupDescription#"";$$$$         // construction stuff ...$$         internal static #GroupName# TheInstance { get { return s_theInstance; } }$         static readonly #GroupName# s_theInstance = new #GroupName#(#SystemName#.TheInstance);$$         #GroupName#(#SystemName# parent)$            : base(parent)$         { }$$         static #GroupName#()$         {$            if ((TheInstance.Parent != null) && (Object.ReferenceEquals(TheInstance.Parent, #SystemName#.TheInstance)))$               throw new InvalidOperationException(""Parent is already set to a different instance"");$$            #SystemName#.registerSubNode(typeof(#SystemName#), TheInstance);$            TheInstance.setParentOnSubNodes();$         }$$      }//class #GroupName#$$   }//class #SystemName#$$}//namespace$";
      #endregion

      }//class
   }//namespace
