/*
 * Builds a tree of localizable messages and flattens it either into indented text or into a list
 * of entries tagged with nesting levels. Each node may hold a compound head, head messages, a
 * child node, detail messages and tail messages; each constructor fills a subset and leaves the
 * rest null. The text writer and the list builder visit the parts in the same order: compound
 * head, head, child, detail list, tail. The child and the detail list sit one level deeper than
 * the node.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Selmerix.Localization {

/*
//Composite Type. It is a 'message' that is a composition of Msg and Elaboration.
//and can print to humain readable string.
//
*/
public class CompoundMsg
{
    /// <summary>
    /// Rendered first, at this node's level; only the two-node constructor sets it, and then head
    /// stays null.
    /// </summary>
    private CompoundMsg compoundHead;

    private List<MsgS> head;

    private List<MsgS> tail;

    private CompoundMsg child;

    private List<Msg> msgList;

    /// <summary>
    /// Lets a single MsgS be passed wherever a CompoundMsg is expected; the result has only a
    /// one-item head.
    /// </summary>
    public static implicit operator CompoundMsg(MsgS msg)
    {
        return new CompoundMsg(msg);
    }

    private CompoundMsg(MsgS head) { this.head = new List<MsgS>(new[] { head }); }

    public CompoundMsg(IEnumerable<MsgS> head, IEnumerable<Msg> msgList)
    {
        this.head = new List<MsgS>(head);
        this.msgList = new List<Msg>(msgList);
    }

    public CompoundMsg(MsgS head, IEnumerable<Msg> msgList)
    {
        this.head = new List<MsgS>( new[] { head } );
        this.msgList = new List<Msg>( msgList );
    }

    public CompoundMsg(MsgS head, Msg msg)
    {
        this.head = new List<MsgS>(new[] { head });
        this.msgList = new List<Msg>(new[] { msg });
    }

    public CompoundMsg(IEnumerable<MsgS> head, IEnumerable<Msg> list, IEnumerable<MsgS> tail)
    {
		this.head = new List<MsgS>( head );
        this.msgList = new List<Msg>(list);
        this.tail = new List<MsgS>(tail);
	}

	public CompoundMsg( IEnumerable<MsgS> head, CompoundMsg child )
	{
		this.head = new List<MsgS>( head );
		this.child = child;
	}

	public CompoundMsg( IEnumerable<MsgS> head, CompoundMsg child,
			IEnumerable<MsgS> tail )
	{
		this.head = new List<MsgS>( head );
		this.child = child;
		this.tail = new List<MsgS>( tail );
	}

    public CompoundMsg(CompoundMsg head, CompoundMsg child)
    {
        this.compoundHead = head;
        this.child = child;
    }

    public void makeHumanReadable(TextWriter wr, Msg.Mode mode)
	{
		makeHumanReadable( wr, mode, 0 );
	}

	private string mkIndent(int level)
	{
		return new String(' ', level * 4);
	}

    // Adds onto already existing list 'entries' whose elements are Msg.ListEntry.
    // We need this method to convert this Compound object into the Msg.ListEntry list.
    private void addToMsgList(List<Msg.ListEntry> entries, int indentLevel)
	{
	    // Levels 0 through 30 are allowed; reaching level 31 throws, after entries for outer
	    // levels are already added.
	    if (indentLevel>30)
	      throw new StackOverflowException("Nesting level too deep. (>30)");
	    
        if (compoundHead != null)
        {
            compoundHead.addToMsgList(entries, indentLevel);
        }
	    if (head != null)
	    {
		    foreach (var h in head)
		    {
			    Msg.ListEntry e = new Msg.ListEntry( h, indentLevel);
			    entries.Add( e );
		    }
	    }
	    if (child != null)
	    {
            // 'child' is one level up from local.
		    child.addToMsgList( entries, indentLevel + 1 );
	    }
        if (msgList != null)
        {
            foreach (var l in msgList)
            {
                // msgList is one lvel up from local.
                entries.Add(new Msg.ListEntry(l, indentLevel+1));
            }
        }
        if (tail != null)
	    {
		    foreach (var t in tail)
		    {
			    entries.Add(new Msg.ListEntry(t, indentLevel ));
		    }
	    }
    }

    /// <summary>
    /// Flattening starts at level 0, so the root's head and tail get level 0 and its child and
    /// detail list get level 1.
    /// </summary>
    public List<Msg.ListEntry> toMsgList()
    {
        var res = new List<Msg.ListEntry>();
        addToMsgList(res, 0);
        return res;
    }


    public string toHumanReadableString()
    {
        return toHumanReadableString(Msg.Mode.Translated);
    }

    public string toHumanReadableString( Msg.Mode mode)
    {
        using (var wr = new StringWriter())
        {
	        makeHumanReadable( wr, mode, 0 );
            return wr.ToString();
        }
    }

    public void makeHumanReadable(TextWriter wr, Msg.Mode mode, int indentLevel)
	{
        if (wr == null) {
            throw new ArgumentNullException();
        }
        // Four spaces per level, so level 2 gives eight spaces.
        string indent = mkIndent( indentLevel);

        if (compoundHead != null)
        {
            // Both must have the same indentation levels.
            compoundHead.makeHumanReadable( wr, mode, indentLevel );
        }
        if (head != null)
        {
            // All head items share one line; the indent is written before each item and a space
            // after it, so head [A, B] at level 1 prints four spaces, A, space, four spaces, B,
            // space.
            foreach(var h in head) {
                wr.Write( indent );
                wr.Write( h.makeHumanReadableString( mode) + " " );
            }
            wr.WriteLine();
        }
        // A blank line separates the head line from the child's output.
        if (child != null)
	    {
            wr.WriteLine();
			child.makeHumanReadable( wr, mode, indentLevel+1 );
        }
        // Detail messages follow a blank line, one per line, one level deeper than this node.
        if (msgList != null)
        {
            wr.WriteLine();
            foreach (Msg l in msgList) {
	            string childIndent = mkIndent( indentLevel + 1);
                wr.Write(childIndent);
                wr.WriteLine(l.makeHumanReadableString(mode));
            }
        }
		if (tail != null)
	    {
			// Tail items return to this node's indentation, each on its own line.
			foreach( var t in tail )
			{
				wr.Write( indent );
				wr.WriteLine( t.makeHumanReadableString( mode));
			}
	    }
    }
 
} // end of class
} // end of namespace
