namespace TreeViewLib
{
    /// <summary>
    /// The tree of a part program's inspections (PartTreeView).
    /// </summary>
    public interface IInspectionTreeView
    {
    }

    /// <summary>
    /// Where a node stands in an if/else block of the inspection flow; a backing tree node carries
    /// it as its tag, and the tree colours the block's nodes by it.
    /// </summary>
    public enum IfElseBlockState
    {
        None,
        CandidateNotUsed,
        NotEvaluatedCandidateIfTrue,
        EvaluatedIrrelevant,
        EvaluatedTrueAdvance,
        EvaluatedTrueReject,
        NotEvaluatedTrue,
        NotEvaluatedTrueAdvance,
        Final,
    }
}
