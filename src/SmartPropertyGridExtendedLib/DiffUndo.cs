/*
 * Declares the per-difference steps an undo/redo handler implements: restoring a DiffInfo,
 * checking whether it is restored, and post-restore processing.
 */
namespace SmartPropertyGridExtendedLib
{
  public abstract class DiffUndo
  {
    public enum ValueRestoreResult
    {
      Restored,
      NotRestored,
      Error
    }
    public abstract ValueRestoreResult Restore( DiffInfo info, UndoRedo undoRedo);

    public abstract bool IsRestored( DiffInfo info, UndoRedo undoRedo);

    public abstract void ProcessPostRestore( DiffInfo info, UndoRedo undoRedo);
  }
}
