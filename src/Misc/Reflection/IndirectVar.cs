namespace Misc.Reflection
{
    /// <summary>
    /// A variable whose value another object holds for it: 033's parameter helpers create and copy
    /// that value through the variable instead of setting it directly.
    /// </summary>
    public abstract class IndirectVar : Variable
    {
        public enum CreateMode { DEFAULT }
        public enum CopyMode { DEFAULT }

        protected IndirectVar(System.Reflection.MemberInfo member) : base(member) { }

        public abstract void createIndirectInstance(object thisObj, CreateMode createMode);
        public abstract void copyIndirectInstance(object assignTo, object assignFrom, CopyMode copyMode, CreateMode createMode);
    }
}
