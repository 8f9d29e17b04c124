/*
 * Marker attribute, applicable only to methods, carrying no data or behavior.
 */
using System;
using Misc;
using PSerialization;

namespace PSerialization.Attributes
{
    [AttributeUsageAttribute(AttributeTargets.Method)]
    public class ProvidesDefaultValueOnErrorAttribute : Attribute
    {
    }

}
