/*
 * Shortens each path in a set to the fewest trailing elements that tell it apart from the other
 * paths, where that is possible, for plain strings or for message lists compared by token strings.
 * Both DisambiguatePaths overloads seed one worklist per path with its last element, stored back
 * to front, then repeatedly find worklists that equal another one and extend each of those by the
 * next earlier element of its own path. Rounds stop when no two worklists match, or when every
 * matching worklist already holds its whole path. The worklists are then reversed into original
 * order, and ComparePaths is the equality test used in each round.
 */
using System;
using System.Collections.Generic;
using Selmerix.Localization;
using System.Text;

namespace Misc.Graph.Path
{
    public static class StringPath
    {
        /// <summary>
        /// Equal only when both lists have the same count and every position holds equal strings
        /// under the string == operator, so two empty lists compare equal.
        /// </summary>
        public static bool ComparePaths(List<string> lhs, List<string> rhs)
        {
            if (lhs.Count != rhs.Count)
            {
                return false;
            }

            for (int row1 = 0; row1 < lhs.Count; ++row1)
            {
                if (lhs[row1] != rhs[row1])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Message lists are compared through their token strings alone, so two different Msg
        /// objects count as equal when their tokens match.
        /// </summary>
        static bool ComparePaths(List<Selmerix.Localization.MsgAndToken> lhs, List<Selmerix.Localization.MsgAndToken> rhs)
        {
            if (lhs.Count != rhs.Count)
            {
                return false;
            }

            for (int row1 = 0; row1 < lhs.Count; ++row1)
            {
                if (lhs[row1]._Token != rhs[row1]._Token)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns one list per input path, in the same order, each holding the shortest
        /// distinguishing suffix as Msg objects; the input lists themselves are left untouched.
        /// </summary>
        public static List<List<Msg>> DisambiguatePaths(List<List<Msg>> paths_)
        {
            StringBuilder sb = new StringBuilder();
            // paths runs parallel to paths_, pairing each Msg with the string used for comparison,
            // so the search below works on tokens and maps back to messages at the end.
            List<List<MsgAndToken>> paths = new List<List<MsgAndToken>>(paths_.Count);
            List<MsgAndToken> currPathParallel;
            LocalizableMsg localizableMsg;
            MsgAndToken msgAndToken;

            foreach (List<Msg> currPath in paths_)
            {
                currPathParallel = new List<MsgAndToken>(currPath.Count);
                paths.Add(currPathParallel);
                foreach (Msg msg in currPath)
                {
                    // One StringBuilder is reused for every message, so it is emptied before each
                    // token is built.
                    sb.Length = 0;
                    // Localizable messages supply their own token text, and any other message is
                    // compared by its English string.
                    localizableMsg = msg as LocalizableMsg;
                    if (localizableMsg != null)
                    {
                        localizableMsg.makeTokenString(sb);
                    }
                    else
                    {
                        sb.Append(msg.ToEnglishString());
                    }
                    msgAndToken = new MsgAndToken(msg, sb.ToString());

                    currPathParallel.Add(msgAndToken);
                }
            }

            {
                List<List<MsgAndToken>> worklist = new List<List<MsgAndToken>>();

                foreach (List<MsgAndToken> path in paths)
                {
                    List<MsgAndToken> adHocGlobal = new List<MsgAndToken>();
                    // An empty input path has no last element, so indexing it throws
                    // ArgumentOutOfRangeException.
                    adHocGlobal.Add(path[path.Count - 1]);
                    worklist.Add(adHocGlobal);
                }
                
                {
                    // Each round either adds at least one element to a worklist or breaks, and no
                    // worklist can grow past its path length, so the loop always ends.
                    for (;;)
                    {
                        List<int> mightFormAteamWithEarlierLists = new List<int>();

                        // First, find all the trailing sections that match.
                        {
                            // Every pair is tested, so in a group of three equal worklists each
                            // index is recorded once, and each one is extended by exactly one
                            // element per round.
                            for (int rowA = 0; rowA < worklist.Count; ++rowA)
                            {
                                for (int rowB = rowA + 1; rowB < worklist.Count; ++rowB)
                                {
                                    if (ComparePaths(worklist[rowA], worklist[rowB]))
                                    {
                                        if (!mightFormAteamWithEarlierLists.Contains(rowA))
                                        {
                                            mightFormAteamWithEarlierLists.Add(rowA);
                                        }
                                        if (!mightFormAteamWithEarlierLists.Contains(rowB))
                                        {
                                            mightFormAteamWithEarlierLists.Add(rowB);
                                        }
                                    }
                                }
                            }
                        }

                        ///
                        /// Not a common prefix among the string paths.  We're finally done.
                        ///
                        if (mightFormAteamWithEarlierLists.Count == 0)
                        {
                            break;
                        }

                        // Next, the commonality might be because we don't have enough information yet.  So,
                        // we have to advance the trailing section; but have to be careful since some lists may 
                        // already be as long at their local paths (ie, we can't go any further backward).
                        {
                            int countOfListsToPossiblyIgnore = 0;
                            for (int row = 0; row < mightFormAteamWithEarlierLists.Count; ++row)
                            {
                                int whichWorkerListMightMatch = mightFormAteamWithEarlierLists[row];
                                int currSizeOfWorklist = worklist[whichWorkerListMightMatch].Count;
                                int sizeOfCorrespondingPath = paths[whichWorkerListMightMatch].Count;
                                // A worklist holds the path's tail back to front, so its next
                                // element sits just before the part already taken. For a path [a,
                                // x, z] whose worklist is [z], this gives 3 - 1 - 1 = 1, which
                                // adds "x".
                                int nextValueToPutIntoTeam = sizeOfCorrespondingPath - 1 - currSizeOfWorklist;
                                if (nextValueToPutIntoTeam >= 0)
                                {
                                    // Appending at the end keeps the worklist reversed; it is not
                                    // put back into forward order until the final step.
                                    worklist[whichWorkerListMightMatch].Add(paths[whichWorkerListMightMatch][nextValueToPutIntoTeam]);
                                }
                                else
                                {
                                    // A negative index means this worklist already holds its whole
                                    // path, so it cannot be told apart any further.
                                    ++countOfListsToPossiblyIgnore;
                                }
                            }

                            ///
                            /// All lists in question are of the longest possible size, ie we can't possibly find any greater
                            /// commonality because we've already consumed all the available candidates.  We're done.
                            ///
                            if (countOfListsToPossiblyIgnore == mightFormAteamWithEarlierLists.Count)
                            {
                                // If at least one matching worklist could still grow, another
                                // round runs, because the longer worklist may now differ from the
                                // one it matched. With [z] and [x, z], the first list stops at [z]
                                // and the second grows to [z, x], so they no longer match.
                                break;
                            }
                        }
                    } // for(;;)

                    List<List<Msg>> ret = new List<List<Msg>>(worklist.Count);
                    foreach (List<MsgAndToken> wl in worklist)
                    {
                        // Reversing puts the suffix back into forward order, so [z, x, a] comes
                        // out as a, x, z.
                        wl.Reverse();

                        List<Msg> thisLine = new List<Msg>(wl.Count);
                        ret.Add(thisLine);
                        foreach (MsgAndToken cmp in wl)
                        {
                            thisLine.Add(cmp._Msg);
                        }
                    }

                    return ret;
                }
            }
        }

        
        /// <summary>
        /// Takes the same steps as the Msg overload but compares strings directly. For paths [a, x,
        /// z], [b, x, z] and [y], the result is [a, x, z], [b, x, z] and [y], and two identical
        /// paths come back whole and still identical.
        /// </summary>
        public static List<List<string>> DisambiguatePaths(List<List<string>> paths)
        {
            // The worklists are new lists, so the caller's paths are only read, and the returned
            // lists are owned by the result.
            List<List<string>> worklist = new List<List<string>>();
            foreach (List<string> path in paths)
            {
                List<string> adHocGlobal = new List<string>();
                adHocGlobal.Add(path[path.Count - 1]);
                worklist.Add(adHocGlobal);
            }

            {
                for (;;)
                {
                    List<int> mightFormAteamWithEarlierLists = new List<int>();

                    // First, find all the trailing sections that match.
                    {
                        for (int rowA = 0; rowA < worklist.Count; ++rowA)
                        {
                            for (int rowB = rowA + 1; rowB < worklist.Count; ++rowB)
                            {
                                if (ComparePaths(worklist[rowA], worklist[rowB]))
                                {
                                    if (!mightFormAteamWithEarlierLists.Contains(rowA))
                                    {
                                        mightFormAteamWithEarlierLists.Add(rowA);
                                    }
                                    if (!mightFormAteamWithEarlierLists.Contains(rowB))
                                    {
                                        mightFormAteamWithEarlierLists.Add(rowB);
                                    }
                                }
                            }
                        }
                    }

                    ///
                    /// Not a common prefix among the string paths.  We're finally done.
                    ///
                    if (mightFormAteamWithEarlierLists.Count == 0)
                    {
                        break;
                    }

                    // Next, the commonality might be because we don't have enough information yet.  So,
                    // we have to advance the trailing section; but have to be careful since some lists may 
                    // already be as long at their local paths (ie, we can't go any further backward).
                    {
                        int countOfListsToPossiblyIgnore = 0;
                        for (int row = 0; row < mightFormAteamWithEarlierLists.Count; ++row)
                        {
                            int whichWorkerListMightMatch = mightFormAteamWithEarlierLists[row];
                            int currSizeOfWorklist = worklist[whichWorkerListMightMatch].Count;
                            int sizeOfCorrespondingPath = paths[whichWorkerListMightMatch].Count;
                            // Same back-to-front indexing as the Msg overload: path length minus
                            // one minus the number of elements taken so far.
                            int nextValueToPutIntoTeam = sizeOfCorrespondingPath - 1 - currSizeOfWorklist;
                            if (nextValueToPutIntoTeam >= 0)
                            {
                                worklist[whichWorkerListMightMatch].Add(paths[whichWorkerListMightMatch][nextValueToPutIntoTeam]);
                            }
                            else
                            {
                                ++countOfListsToPossiblyIgnore;
                            }
                        }

                        ///
                        /// All lists in question are of the longest possible size, ie we can't possibly find any greater
                        /// commonality because we've already consumed all the available candidates.  We're done.
                        ///
                        if (countOfListsToPossiblyIgnore == mightFormAteamWithEarlierLists.Count)
                        {
                            break;
                        }
                    }
                } // for(;;)

                foreach (List<string> wl in worklist)
                {
                    // Each worklist is reversed in place and then returned as the result, so no
                    // separate output list is built.
                    wl.Reverse();
                }
                return worklist;
            }
        }
    }
}
