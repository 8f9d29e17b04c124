/*
 * Declares a memberless marker attribute that can be applied only to properties.
 */
using System;


namespace Misc.PropertyDescriptionCompanion
{
    [AttributeUsage(AttributeTargets.Property)]
    public class NoCompanionAttribute : Attribute
    {
    }// class NoCompanionAttribute : Attribute
}
