/*
 * Base PDF object carrying an object number, a value, an optional dictionary and encryption
 * settings, plus nested helper types for references, arrays, strings and dictionaries. Number 0
 * means unnumbered, so ToString yields an empty string instead of "N 0 obj". Value and Dictionary
 * stay in step, since setting either updates the other.
 */
using System;
using System.Collections;
using System.Text;

namespace JalvoRia.PDF.Objects
{
	public class PDFObject : ObjectBase, IDisposable
	{
		internal int m_Number = 0;
		protected DictionaryObject m_Dictionary = null;
		protected object m_Value = null;
		internal EncryptObject m_Encrypt = null;

		public PDFObject()
		{
		}
		public virtual void Dispose()
		{
		}
		public override string ToString( )
		{
			if( this.Number == 0 )
			{
				return "";
			}
			return Number.ToString()+" 0 obj";
		}
		public virtual void Commit()
		{
		}
		public int Number
		{
			get { return m_Number; }
		}
		internal object Value
		{
			get { return m_Value; }
			// A non-dictionary value clears the dictionary, so Dictionary then returns null.
			set
			{
				m_Value = value;
				if( value is DictionaryObject )
					m_Dictionary = (DictionaryObject)value;
				else
					m_Dictionary = null;
			}
		}
		public DictionaryObject Dictionary
		{
			get
			{
				return m_Dictionary;
			}
			set
			{
				m_Value = m_Dictionary = value;
			}
		}
		public EncryptObject Encrypt
		{
			get { return m_Encrypt; }
			set { m_Encrypt = value; }
		}

		// "5 0 R" like string
		public class ReferenceObject : ObjectBase
		{
			protected PDFObject m_Object;
			public ReferenceObject()
			{
			}
			public ReferenceObject( PDFObject obj )
			{
				m_Object = obj;
			}
			public PDFObject Object
			{
				get { return m_Object; }
			}
		}

		// Array like string
		public class ArrayObject : ObjectBase
		{
			protected ArrayList m_Values = new ArrayList();
			public ArrayObject()
			{
			}
			public ArrayObject( params object[] vals )
			{
				m_Values.AddRange( vals );
			}
			public ArrayList Values
			{
				get { return m_Values; }
			}
		}

		// String like string
		public class StringObject : ObjectBase
		{
			protected string m_Value;
			public Encoding Encoding;
			public StringObject()
			{
			}
			/// <summary>
			/// With no encoding given, Encoding stays null.
			/// </summary>
			public StringObject( string str )
				: this( str, null )
			{
			}
			public StringObject( string str, Encoding enc )
			{
				m_Value = str;
				Encoding = enc;
			}
			public string Value
			{
				get { return m_Value; }
				set { m_Value = value; }
			}
		}

		// Dictionary
		public class DictionaryObject : ObjectBase
		{
			/// <summary>
			/// m_Items keeps keys in first-insertion order for Keys, while the Hashtable holds the
			/// values; both must change together.
			/// </summary>
			internal ArrayList m_Items = new ArrayList();
			protected string m_String = "";
			protected Hashtable m_Values = new Hashtable();
			
			public DictionaryObject()
			{
			}
			
			public object this[string key]
			{
				get { return m_Values[key]; }
				// Assigning an existing key replaces its value but keeps its original position in
				// Keys.
				set
				{
					if( m_Values.ContainsKey( key ) )
					{
						m_Values[key] = value;
					}
					else
					{
						m_Items.Add( key );
						m_Values.Add( key, value );
					}
				}
			}
			public ICollection Keys
			{
				get { return m_Items; }
			}
			/// <summary>
			/// Removing a key that is absent changes neither collection.
			/// </summary>
			public void Remove( string key )
			{
				m_Items.Remove( key );
				m_Values.Remove( key );
			}
			public bool ContainsKey( string key )
			{
				return m_Values.ContainsKey( key );
			}
			public void Clear()
			{
				m_Items.Clear();
				m_Values.Clear();
			}
		}
	}
}
