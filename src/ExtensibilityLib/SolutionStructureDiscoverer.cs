/*
 * Walks the solution open in a running Visual Studio instance, found through the COM running
 * object table, and reads the name, kind and every property of each project and project item along
 * the way. Control flows from EnumerateIDE through the solution's projects into DisplayProject,
 * which reads a project's properties and then its items; an item whose kind is a project recurses
 * back into DisplayProject. COM failures on single members are caught locally, so one unreadable
 * name, kind or property does not stop the walk. No state is shared between calls.
 */
using System;
using System.Text;
using EnvDTE;
using EnvDTE80;
using EnvDTE90;
using System.Runtime.InteropServices;


namespace ExtensibilityLib
{
    public static class SolutionStructureDiscoverer
    {
        
        
        /// <summary>
        /// Formats an array as a parenthesised, comma-separated list, such as (1, (null), a) for
        /// the elements 1, null and "a"; an empty array gives () and a non-array gives (null).
        /// </summary>
        private static string StringFromArray(object oArr)
        {
            Array arr = oArr as Array;
            if (arr == null) 
                return "(null)";

            StringBuilder sb = new StringBuilder();

            sb.Append("(");
            for(int i = 0; i < arr.Length; ++i)
            {
                object o = arr.GetValue(i);
                sb.AppendFormat("{0}",  o != null? o : "(null)");
                o = null;
                if(i < arr.Length - 1)
                    sb.Append(", ");
            }
            sb.Append(")");

            return sb.ToString();
        }

        /// <summary>
        /// Reads each property's name and value in turn and turns the value into text, catching
        /// failures per property so the loop moves on to the next one.
        /// </summary>
        public static void EnumerateProperties(EnvDTE.Properties props)
        {
            string propName, valStr, valType;
            foreach(EnvDTE.Property prop in props)
            {
                try
                {
                    propName = prop.Name;
                    char[] pname = propName.ToCharArray();
                    pname = null;
                }
                catch(System.Runtime.InteropServices.COMException)
                {
                }
                
                try
                {                                    
                    object val = prop.Value;                    
                    // The text comes from the value's own formatting, unless the value is an
                    // array, in which case StringFromArray replaces it below.
                    valStr = val != null? string.Format("{0}", val) : "(null)";
                    Type type = val != null? val.GetType() : null;
                    if(type != null && type.IsArray)
                        valStr = StringFromArray(val);

                    valType = val != null? val.GetType().Name : "(null)";

                    val = null;
                }
                catch(System.Runtime.InteropServices.COMException)
                {            
                    //no value
                    valStr = "(no value)";
                    valType = "(no value type)";
                }
                catch(Exception ex)
                {
                    // Non-COM failures while reading the value keep the exception message in the
                    // text rather than ending the loop.
                    valStr = "error: " + ex.Message;
                    valType = "(no value type)";
                }

                // valType is the runtime type's short name, so a System.String value abc ends up
                // as 'abc', while numbers and other types stay unquoted.
                if (valType == "String")
                    valStr = "'" + valStr + "'";
            }
        }

        /// <summary>
        /// Visits each project item, reading its name and kind, descending into a nested project
        /// when the item is one, and then reading the item's properties.
        /// </summary>
        private static void EnumerateProjectItems(EnvDTE.ProjectItems prjItems)
        {
            string itemName, kindName;

            foreach(EnvDTE.ProjectItem item in prjItems)
            {
                try
                {
                    itemName = item.Name;
                    char[] name = itemName.ToCharArray();
                    name = null;
                }
                catch
                {
                }
                
                EnvDTE.Project prj;
                try
                {
                    string kind = item.Kind;
                    kindName = ExtensibilityUtilities.KindNameFromGuid(kind);
                    kind = null;
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    // With no readable kind the item is never treated as a project, so no descent
                    // into a sub-project happens.
                    kindName = "(no kind)";
                }

                if(kindName == "Project")
                {
                    // This SubProject read sits outside any try block, so a COMException raised
                    // here leaves the method and ends the walk.
                    prj = item.SubProject;
                    DisplayProject(prj);
                    prj = null;
                }
                
                EnvDTE.Properties props;
                try
                {
                    props = item.Properties;
                    if(props != null)
                    {
                        EnumerateProperties(props);
                    }
                }
                catch(System.Runtime.InteropServices.COMException)
                {
                }          
                props = null;
            }
        }

        /// <summary>
        /// Reads a project's name, kind and properties, then its items, giving a depth-first walk
        /// in which a project's properties always come before anything nested inside it.
        /// </summary>
        private static void DisplayProject(EnvDTE.Project proj)
        {
            // Guards against a null SubProject handed over by EnumerateProjectItems.
            if (proj == null)
                return;

            string name;
            try
            {
                name = proj.Name;
                char[] pname = name.ToCharArray();
                pname = null;
            }
            catch
            {
            }
         
            try
            {                                           
               string kind = proj.Kind;               
               ExtensibilityUtilities.KindNameFromGuid(kind);
               kind = null; 
            }
            catch(System.Runtime.InteropServices.COMException)
            {
            }

            EnvDTE.Properties properties;
            try
            {                                           
                properties = proj.Properties;              
                if(properties != null)
                {
                    EnumerateProperties(properties);
                }                   
            }
            catch(System.Runtime.InteropServices.COMException)
            {
            }   
             
            EnvDTE.ProjectItems items;

            try
            {
                items = proj.ProjectItems;
                if(items != null)
                {
                    EnumerateProjectItems(items);
                }
            }
            catch(System.Runtime.InteropServices.COMException)
            {
            }
            
            items = null;
        }

        private static void EnumerateProjects(EnvDTE.Projects projs)
        {
            foreach (EnvDTE.Project proj in projs)
            {
                DisplayProject(proj);
            }
        }

        private static void EnumerateSolution(EnvDTE90.Solution3 solution)
        {
            EnvDTE.Projects projs = solution.Projects;
            
            //display all projects
            EnumerateProjects(projs);
            projs = null;
        }

        public static void EnumerateIDE()
        {        
            // GetActiveObject looks the ProgID up in the running object table and throws a
            // COMException when no such instance is registered; the cast to DTE2 then fails if the
            // returned object lacks that interface.
            EnvDTE80.DTE2 dte = (EnvDTE80.DTE2)Marshal.GetActiveObject("VisualStudio.DTE.9.0");
                
            // The cast to Solution3 throws InvalidCastException if the solution object does not
            // implement that interface.
            EnvDTE90.Solution3 solution = (EnvDTE90.Solution3)dte.Solution;

            EnumerateSolution(solution);
            solution = null;

            dte = null;
        }
    }
}
