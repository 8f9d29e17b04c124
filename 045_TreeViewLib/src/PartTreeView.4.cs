using System;

namespace TreeViewLib
{
    public partial class PartTreeView
    {
        public void Dispose()
        {
            Cleanup();
        }
    }
}
