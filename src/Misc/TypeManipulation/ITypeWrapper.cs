namespace Misc.TypeManipulation
{
    /// <summary>
    /// Marks a type that stands for another (the wrapped type): it has a static property
    /// "Type WrappedType { get; }" (TypeWrapping.getWrappedType).
    /// </summary>
    public interface ITypeWrapper
    {
    }
}
