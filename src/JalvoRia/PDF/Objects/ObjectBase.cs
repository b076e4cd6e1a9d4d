/*
 * CloneTo copies each non-private instance field into the same-named field of the target by
 * reflection, skipping names the target lacks. Reference values are assigned as they are, so both
 * objects then share them.
 */
using System.Reflection;

namespace JalvoRia.PDF.Objects
{
	public class ObjectBase
	{
		public virtual void CloneTo( ObjectBase obj )
		{
			FieldInfo[] flds
				= this.GetType().GetFields( BindingFlags.Public
				| BindingFlags.NonPublic
				| BindingFlags.Instance );
			foreach( FieldInfo f in flds )
				if( !f.IsPrivate )
				{
					FieldInfo fld = obj.GetType().GetField( f.Name,
						BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance );
					if( fld != null )
					{
						object val = f.GetValue( this );
						fld.SetValue( obj, val );
					}
				}
		}
	}
}
