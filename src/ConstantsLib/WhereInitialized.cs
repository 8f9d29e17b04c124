namespace ConstantsLib
{
    //which process creates and initializes a shared memory object
    public enum WhereInitialized : int
    {
        /// <summary>
        /// The numeric values are fixed so both processes decode the same creator from the same
        /// integer.
        /// </summary>
        initialized_on_RT_side = 0,
        initialized_on_GUI_side = 1,
    }
}
