using System;
using System.IO;
using System.Collections;
using System.Text;

namespace MsgConnect
{
	/// <summary>Implements a String list which holds strings and associated
	/// objects</summary>
	public class StringList : ArrayList
	{
		protected ArrayList fObjects;
		protected bool fCaseSensitive;
		protected bool fUnicode;

		/// <summary>Default constructor</summary>
		public StringList() : base()
		{
			this.fObjects = new ArrayList();
		}

		/// <summary>Add a string</summary>
		/// <param name="value">Whats the string value (same as .Text)</param>
		public virtual int Add(string value)
		{
			// The insert at the returned index is the same as an append, because base.Add returns
			// the last index.
			int result = base.Add(value);
			this.fObjects.Insert(result,null);
			return result;
		}

		/// <summary>Add a string in name = value format. Normally used when
		/// constructing headers</summary>
		/// <param name="name">The name of the token</param>
		/// <param name="value">The value of the token</param>
		public virtual int Add(string name, string value)
		{
			string buf = name + "=" + value;
			int result = base.Add(buf);
			this.fObjects.Insert(result,null);
			return result;
		}

		/// <summary>Add a string with an associated object</summary>
		/// <param name="value">The string to be added</param>
		/// <param name="obj">The associated object</param>
		public virtual int AddObject(string value, object obj)
		{
			int result = base.Add(value);
			this.fObjects.Insert(result,obj);
			return result;
		}

		/// <summary>Insert a string</summary>
		/// <param name="index">The location</param>
		/// <param name="value">The string</param>
		public virtual void Insert(int index, string value)
		{
			base.Insert(index, value);
			this.fObjects.Insert(index,null);
		}

		/// <summary>Insert a string with an associated object</summary>
		/// <param name="index">The location</param>
		/// <param name="value">The string</param>
		/// <param name="obj">The associated object</param>
		public virtual void InsertObject(int index, string value, object obj)
		{
			base.Insert(index, value);
			this.fObjects.Insert(index,obj);
		}

		/// <summary>Add a string list</summary>
		/// <param name="c">ICollection that implements a string list</param>
		public override void AddRange(ICollection c)
		{
			// Each added string gets a null object, so the two lists stay the same length.
			base.InsertRange(this.Count, c);
			for (int i = 0; i < c.Count; i++)
				this.fObjects.Add(null);
		}

		/// <summary>Reset all container data</summary>
		public override void Clear()
		{
			base.Clear();
			this.fObjects.Clear();
		}

		/// <summary>Deep copy of the string list object</summary>
		public override object Clone()
		{
			// The strings are copied into a new list and fObjects is cloned separately, so the copy
			// and the original do not share one object list. The objects themselves are not copied.
			StringList result = new StringList();
			result.fCaseSensitive = this.fCaseSensitive;
			result.fUnicode = this.fUnicode;
			result.AddRange(this);
			result.fObjects = (ArrayList) this.fObjects.Clone();
			return result;
		}

		/// <summary>Returns true if an object is in the fObjects property</summary>
		/// <param name="item">The object to check for</param>
		public virtual bool ContainsObject(object item)
		{
			return this.fObjects.Contains(item);
		}

		/// <summary>Returns index of the specified name= value format</summary>
		/// <param name="name">The name to find</param>
		public virtual int IndexOfName(string name)
		{
			string loweri, lname = name.ToLower();
			int j;
			for (int i = 0; i < this.Count; i++)
			{
				loweri = this[i];
				j = loweri.IndexOf("=", 0, loweri.Length);
				if (j != -1)
				{
					if (this.CaseSensitive == false)
					{
						if (loweri.Substring(0,  j).ToLower().Equals(lname))
							return i;
					}
					else
					{
						if (loweri.Substring(0, j).Equals(name))
							return i;
					}
				}
			}
			// If failed we can return now
			return -1;
		}

		/// <summary>Retrieve the name portion of a name = value format</summary>
		/// <param name="index">The index of the element</param>
		public virtual string Name(int index)
		{
			string test = this[index];
			int j = test.IndexOf("=", 0, test.Length);
			if (j == -1)
				return "";
			return test.Substring(0, j);
		}

		/// <summary>Retrieve the value portion of a name = value format</summary>
		/// <param name="index">The index of the element</param>
		public virtual string Value(int index)
		{
			string test = this[index];
			int j = test.IndexOf("=", 0, test.Length);
			if (j == -1)
				return "";
			// Only the first '=' splits an item, so "a=b=c" gives the value "b=c".
			return test.Substring(j + 1, test.Length - j - 1);
		}

		/// <summary>Retrieve the value portion of a name = value format</summary>
		/// <param name="name">The name of the element</param>
		public virtual string Value(string name)
		{
			int i = this.IndexOfName(name);
			// Were we successful in locating the element?
			if (i == -1)
				// If not return empty string
				return "";
			// If so retrieve
			string buf = this[i];
			int j = buf.IndexOf("=",0, buf.Length);
			if (j == -1)
				return "";
			return buf.Substring(j + 1, buf.Length - j - 1);
		}

		/// <summary>Retrieve a range of string list objects</summary>
		/// <param name="index">The starting location</param>
		/// <param name="count">number of object starting from location</param>
		public virtual ArrayList GetObjectsRange(int index, int count)
		{
			return this.fObjects.GetRange(index, count);
		}

		/// <summary>Change the location of two string/object elements</summary>
		/// <param name="index1">The first location</param>
		/// <param name="index2">The second location</param>
		public virtual void Exchange(int index1, int index2)
		{
			object buf = this[index1];
			this[index1] = this[index2];
			this[index2] = (string) buf;
			object buf2 = this.fObjects[index1];
			this.fObjects[index1] = this.fObjects[index2];
			this.fObjects[index2] = buf2;
		}

		/// <summary>Returns first index of the specified item</summary>
		/// <param name="value">The item to find</param>
		public virtual int IndexOf(string value)
		{
			if (this.fCaseSensitive)
				return base.IndexOf(value);
			else
			{
				string lower = value.ToLower();
				for (int i = 0; i < this.Count; i++)
				{
					if (this[i].ToLower().Equals(lower))
						return i;
				}
				return -1;
			}
		}

		/// <summary>Returns first index of the specified item</summary>
		/// <param name="value">The item to find</param>
		/// <param name="startIndex">The starting point of the search</param>
		public virtual int IndexOf(string value, int startIndex)
		{
			// In case-sensitive mode, the search starts at startIndex.
			if (this.fCaseSensitive)
				return base.IndexOf(value, startIndex);
			else
			{
				string lower = value.ToLower();
				for (int i = startIndex; i < this.Count; i++)
				{
					if (this[i].ToLower().Equals(lower))
						return i;
				}
				return -1;
			}
		}

		/// <summary>Returns first index of the specified item</summary>
		/// <param name="value">The item to find</param>
		/// <param name="startIndex">The starting point of the search</param>
		/// <param name="count">The max distance to search from start</param>
		public virtual int IndexOf(string value, int startIndex, int count)
		{
			// In case-sensitive mode, startIndex and count limit the search.
			if (this.fCaseSensitive)
				return base.IndexOf(value, startIndex, count);
			else
			{
				string lower = value.ToLower();
				for (int i = startIndex; i < (startIndex + count); i++)
				{
					if (this[i].ToLower().Equals(lower))
						return i;
				}
				return -1;
			}
		}

		/// <summary>Returns index of an object that matches the argument</summary>
		/// <param name="obj">The object to find</param>
		public virtual int IndexOfObject(object obj)
		{
			return this.fObjects.IndexOf(obj);
		}
			
		/// <summary>Returns index of an object that matches the argument</summary>
		/// <param name="obj">The object to find</param>
		/// <param name="startIndex">The starting point of search</param>
		public virtual int IndexOfObject(object obj, int startIndex)
		{
			return this.fObjects.IndexOf(obj, startIndex, this.Count - startIndex);
		}

		/// <summary>Returns index of an object that matches the argument</summary>
		/// <param name="obj">The object to find</param>
		/// <param name="startIndex">The starting point of search</param>
		/// <param name="count">Max distance to search</param>
		public virtual int IndexOfObject(object obj, int startIndex, int count)
		{
			return this.fObjects.IndexOf(obj, startIndex, count);
		}

		/// <summary>Inserts a collection object at the specified position</summary>
		/// <param name="index">number indicating the posiiton to insert the collection</param>
		/// <param name="c">ICollection collection to insert</param>
		public override void InsertRange(int index, ICollection c)
		{
			base.InsertRange(index, c);
			for (int i = 0; i < c.Count; i++)
				this.fObjects.Insert(index + i, null);
		}

		/// <summary>Returns last index of the specified item</summary>
		/// <param name="value">Item to find</param>
		public virtual int LastIndexOf(string value)
		{
			if (this.fCaseSensitive)
				return base.LastIndexOf(value);
			else
			{
				string lower = value.ToLower();
				for (int i = this.Count-1; i >= 0; i--)
				{
					if (this[i].ToLower().Equals(lower))
						return i;
				}
				return -1;
			}
		}

		/// <summary>Returns last index of the specified item</summary>
		/// <param name="value">The item to find</param>
		/// <param name="startIndex">The starting point of search</param>
		public virtual int LastIndexOf(string value, int startIndex)
		{
			// In case-sensitive mode, the search starts at startIndex.
			if (this.fCaseSensitive)
				return base.LastIndexOf(value, startIndex);
			else
			{
				string lower = value.ToLower();
				for (int i = startIndex; i >= 0; i--)
				{
					if (this[i].ToLower().Equals(lower))
						return i;
				}
				return -1;
			}
		}

		/// <summary>Returns last index of the specified item</summary>
		/// <param name="value">The item to find</param>
		/// <param name="startIndex">The starting point of search</param>
		/// <param name="count">The max distance to search from startIndex</param>
		public virtual int LastIndexOf(string value, int startIndex, int count)
		{
			if (this.fCaseSensitive)
				return base.LastIndexOf(value, startIndex, count);
			else
			{
				string lower = value.ToLower();
				// The loop checks at most count items and never goes below index 0.
				for (int i = startIndex; i > ((startIndex - count > -1) ? startIndex - count : -1); i--)
				{
					if (this[i].ToLower().Equals(lower))
						return i;
				}
				return -1;
			}
		}

		/// <summary>Returns last index of the specified object</summary>
		/// <param name="obj">The item to find</param>
		public virtual int LastIndexOfObject(object obj)
		{
			return this.fObjects.LastIndexOf(obj);
		}

		/// <summary>Returns last index of the specified object</summary>
		/// <param name="obj">The item to find</param>
		/// <param name="startIndex">The starting point of search</param>
		public virtual int LastIndexOfObject(object obj, int startIndex)
		{
			return this.fObjects.LastIndexOf(obj, startIndex);
		}

		/// <summary>Returns last index of the specified object</summary>
		/// <param name="obj">The item to find</param>
		/// <param name="startIndex">The starting point of search</param>
		/// <param name="count">The max distance to search from startIndex</param>
		public virtual int LastIndexOfObject(object obj, int startIndex, int count)
		{
			return this.fObjects.LastIndexOf(obj, startIndex, count);
		}

		/// <summary>Remove the specified string</summary>
		/// <param name="s">string to remove</param>
		public virtual void Remove(string s)
		{
			int idx = this.IndexOf(s);
			if (idx > -1)
				this.RemoveAt(idx);
		}

		/// <summary>Removes the specified element</summary>
		/// <param name="index">The index to remove</param>
		public override void RemoveAt(int index)
		{
			base.RemoveAt(index);
			this.fObjects.RemoveAt(index);
		}

		/// <summary>Removes a range of elements</summary>
		/// <param name="index">The starting index</param>
		/// <param name="count">number of elements to remove</param>
		public override void RemoveRange(int index, int count)
		{
			base.RemoveRange(index, count);
			this.fObjects.RemoveRange(index, count);
		}

		/// <summary>Reverses all elements</summary>
		public override void Reverse()
		{
			base.Reverse (0, this.Count);
			this.fObjects.Reverse();
		}

		/// <summary>Reverses a range of elements</summary>
		/// <param name="index">The starting index</param>
		/// <param name="count">number of elements to reverse</param>
		public override void Reverse(int index, int count)
		{
			base.Reverse(index, count);
			this.fObjects.Reverse(index, count);
		}

		/// <summary>Save the content to a Stream object</summary>
		/// <param name="stream">The Stream to save to</param>
		public void SaveToStream(Stream stream)
		{
			// Items are joined with CRLF and no trailing delimiter. Unicode is UTF-16LE and
			// otherwise ASCII, where characters outside ASCII become '?'.
			char[] buf = new char[2];
			buf[0] = '\r';
			buf[1] = '\n';
			char[] deli = buf;
			Encoding encoding;
			if (this.fUnicode)
				encoding = Encoding.Unicode;
			else
				encoding = Encoding.ASCII;
			byte[] delim = encoding.GetBytes(deli);
			for (int i = 0; i < this.Count; i++)
			{
				if (i > 0)
					stream.Write(delim, 0, delim.Length);
				byte[] buffer = encoding.GetBytes(this[i]);
				stream.Write(buffer, 0, buffer.Length);
			}
		}
		
		/// <summary>Load the content from a Stream object</summary>
		/// <param name="stream">The Stream to load from</param>
		public void LoadFromStream(Stream stream)
		{
			// This reads the whole stream from its current position and replaces the contents
			// through the Text setter. It assumes that one Read call fills the buffer.
			byte[] buffer = new byte[stream.Length];
			Encoding encoding;
			if (this.fUnicode)
				encoding = Encoding.Unicode;
			else
				encoding = Encoding.ASCII;
			stream.Read(buffer, 0, (int) stream.Length);
			this.Text = encoding.GetString(buffer, 0, buffer.Length);
		}

		/// <summary>Sort the string list</summary>
		public override void Sort()
		{
			this.Sort(0, this.Count, null);
		}

		/// <summary>Sort the string list with the supplied comparer method</summary>
		/// <param name="comparer">The object comparer</param>
		public override void Sort(IComparer comparer) 
		{
			this.Sort(0, this.Count, comparer);
		}
		
		private int DoCompare(object obj1, object obj2, IComparer comparer)
		{
			if (comparer != null)
				return comparer.Compare(obj1, obj2);
			else
				return string.Compare((string) obj1, (string)obj2, !this.fCaseSensitive);
		}
		
		/// <summary>
		/// Hoare-style quicksort that sorts recursively on the left part and loops on the right
		/// part. Strings and objects are swapped together so the items stay paired.
		/// </summary>
		private void QuickSort(int L, int R, IComparer comparer) 
		{
			int I, J;
			do 
			{
				I = L;
				J = R;
				int P = (L + R) / 2;
				object pivot = this[P];
				while (I <= J) 
				{
					while (DoCompare(this[I],pivot,comparer) < 0) I++;
					while (DoCompare(this[J],pivot,comparer) > 0) J--;
					if (I <= J) 
					{
						if (I != J) 
						{
							// Swap the strings
							object tempString = base[I];
							base[I] = base[J];
							base[J] = tempString;
							// Swap the objects
							object temp = this.fObjects[I];
							this.fObjects[I] = this.fObjects[J];
							this.fObjects[J] = temp;
						}
						I++;
						J--;
					}
				}
				if (L < J) 
					QuickSort(L, J, comparer);
				L = I;
			} while (I < R);
		}

		/// <summary>Sort the string list with the supplied comparer method</summary>
		/// <param name="index">Starting index</param>
		/// <param name="count">Number of elements to sort</param>
		/// <param name="comparer">The object comparer</param>
		public override void Sort(int index, int count, IComparer comparer) 
		{
			// The end of the range is limited to the last index. An empty list returns at once, so
			// QuickSort never sees R < 0.
			if (this.Count == 0)
				return;
			QuickSort(index, (index + count - 1) < (this.Count - 1) ? ((index + count - 1) ) : this.Count - 1, comparer);
		}

		/// <summary>Method to retrieve the entire string list as one string</summary>
		public string Text
		{
			// The getter joins with "\n" alone, while SaveToStream uses CRLF.
			get 
			{ 
				string result = "";
				for (int i = 0; i < this.Count; i++)
				{
					if (i == 0)
						result = this[i];
					else
						result += "\n" + this[i];
				}
				return result;
			}
			// CR, LF and CRLF each end a line. The part after the last break is always added, so
			// "a\n" gives "a" and "", and an empty string gives one empty item.
			set 
			{
				int idxSt = 0;
				int idxEnd;
				string buf;
				char[] dots = {'\r', '\n'};
				Clear();
				while (true)
				{
					idxEnd = value.IndexOfAny(dots, idxSt, value.Length - idxSt);
					if (idxEnd != -1)
					{
						buf = value.Substring(idxSt, idxEnd - idxSt);
						string test = value.Substring(idxEnd, Math.Min(2, value.Length - idxEnd));
						if  (test == "\r\n")
							idxSt = idxEnd+2;
						else 
							idxSt = idxEnd+1;
						this.AddObject(buf, null);
					}
					else // idxEnd == -1
					{
						this.AddObject(value.Substring(idxSt, value.Length - idxSt), null);
						return;
					}
				}
			}
		}

		/// <summary>Case Sensitive specifies how to compare strings with the
		/// default comparer.  True if strings should be compared in case 
		/// sensitive manner and false otherwise</summary>
		public bool CaseSensitive { get { return this.fCaseSensitive; } set { this.fCaseSensitive = value; } }

		/// <summary>Set whether the string list should use unicode encoding</summary>
		public bool Unicode { get { return this.fUnicode; } set { this.fUnicode = value; } }

		/// <summary>Default string property that indexes a string</summary>
		public string this[int index] { get { return (string)base[index]; } set { base[index] = value; } }
	}
}
