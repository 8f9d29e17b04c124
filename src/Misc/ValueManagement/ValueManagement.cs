/*
 * Small interfaces for getting, setting and converting values as objects, plus an event that is
 * raised when a value changes.
 */
using System;

namespace Misc.ValueManagement
{
    public interface ICanConvertCopy
    {
        Object convertCopy(Type target);
    }

    public interface ICanSetValue
    {
        void setValue(Object o);
    }

    public interface ICanGetValue
    {
        Object getValue();
    }

    public interface IHasValueHandler
    {
        event EventHandler ValueChanged;
    }
}
