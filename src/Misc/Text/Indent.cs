/*
 * Represents one indentation level as a precomputed string of spaces whose length is level times
 * size. A root Indent starts at level 0. ChildIndent returns a cached Indent one level deeper with
 * the same size, while ForChildLevel builds a fresh one at any given level. The string is exposed
 * through Space, ToString and an implicit conversion to string, so an Indent can be concatenated
 * straight into output.
 */
using System;
using System.Diagnostics;

namespace Misc.Text
{
   public class Indent
   {
      private readonly int m_indentLevel;
      private readonly int m_indentSize;
      private readonly string m_space;
      /// <summary>
      /// Filled by ChildIndent on first access, so later reads return the same object.
      /// </summary>
      private Indent m_childIndent;

      public int IndentLevel
      {
         [DebuggerStepThrough]get { return m_indentLevel; }
      }

      public int IndentSize
      {
         [DebuggerStepThrough]get { return m_indentSize; }
      }

      public String Space
      {
         [DebuggerStepThrough]get { return m_space; }
      }

      public Indent( int indentSize )
      {
         m_indentLevel = 0;
         m_indentSize = indentSize;
         m_space = createSpace();
      }

      private Indent( Indent parent )
      {
         m_indentLevel = parent.m_indentLevel + 1;
         m_indentSize = parent.m_indentSize;
         m_space = createSpace();
      }

      /// <summary>
      /// The level is taken as given, not relative to the parent; only the size is inherited.
      /// </summary>
      private Indent( Indent parent, int level )
      {
         m_indentLevel = level;
         m_indentSize = parent.m_indentSize;
         m_space = createSpace();
      }

      public Indent ForChildLevel( int level )
      {
         return new Indent( this, level );
      }

      public Indent ChildIndent
      {
         get
         {
            if (m_childIndent == null)
            {
               m_childIndent = new Indent( this );
            }
            return m_childIndent;
         }
      }

      public static explicit operator Indent( int size ) { return new Indent( size ); }

      /// <summary>
      /// Level 0 with size 4, so its Space is an empty string and each ChildIndent below it adds 4
      /// spaces.
      /// </summary>
      private static readonly Indent s_empty = new Indent( 4 );
      public static Indent Empty { [DebuggerStepThrough]get { return s_empty; } }
      /// <summary>The indent size files are written with (spaces a level).</summary>
      public const int DefaultSpaces = 4;

      private string createSpace()
      {
         // Example: level 2 with size 4 gives 8 spaces; a negative product makes the string
         // constructor throw.
         return new string(' ', m_indentLevel * m_indentSize); 
      }

      public override string ToString() { return Space; }

      public static implicit operator string( Indent indent )
      {
         return indent.Space;
      }
   }
}
