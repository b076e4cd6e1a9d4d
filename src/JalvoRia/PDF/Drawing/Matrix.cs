/*
 * Wraps two System.Drawing matrices that receive the same rotate, scale, translate, multiply and
 * reset operations, and raises Transformed after each with the operation's name, arguments and
 * order so a listener can replay it. The one difference is PageUnitScale, which scales
 * _innerMatrix alone, so _innerMatrix carries the page-unit factor while _transformMatrix, behind
 * Elements, the offsets and TransformMatrix, holds only the other transforms. Overloads without an
 * order argument prepend.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace JalvoRia.PDF.Drawing
{
	/// <summary>
	/// Description of Matrix.
	/// </summary>
	public class Matrix : ICloneable, IDisposable
	{
		#region Public Class TranformedEventArgs
		/// <summary>
		/// Describes one change: TransformType is a fixed name such as "RotateTransform", and
		/// Parameters holds that call's arguments in order.
		/// </summary>
		public class TranformedEventArgs : EventArgs 
		{
			private string _transType;
			private object [] _parameters;
			private MatrixOrder _order;

			#region Public TranformedEventArgs(tranform,parameters,order) 
			public TranformedEventArgs(string tranform,object [] parameters,MatrixOrder order)
			{
				_transType   = tranform;
				_parameters  = parameters;
				_order       = order;
			}
			#endregion

			#region TransformType
			public string TransformType 
			{
				get
				{
					return _transType;
				}
			}
			#endregion
			
			#region Parameters
			public object [] Parameters 
			{
				get
				{
					return _parameters;
				}
			}
			#endregion
			
			#region Order
			public MatrixOrder Order 
			{
				get
				{
					return _order;
				}
			}
			#endregion
		}
		#endregion
	
		#region Public Class Delegate TransformEventHandler(sender,e)
		public delegate void TransformEventHandler(object sender,TranformedEventArgs e);
		#endregion

		#region Transformed
		public event TransformEventHandler Transformed;
		#endregion 
	
		#region Constructors
		public Matrix()
		{
			_transformMatrix = new System.Drawing.Drawing2D.Matrix();
			_innerMatrix     = new System.Drawing.Drawing2D.Matrix();
		}

		/// <summary>
		/// Starts from identity and prepends the given values, so both matrices equal them; no
		/// handler can be attached yet, so no event fires.
		/// </summary>
		public Matrix(float m11,float m12,float m21,float m22,float dx,float dy): this()
		{
			System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix(m11,m12,m21,m22,dx,dy);
			Multiply(matrix,MatrixOrder.Prepend);
		}

		public Matrix(System.Drawing.Drawing2D.Matrix matrix): this()
		{
			Multiply(matrix,MatrixOrder.Prepend);
		}
		#endregion
		
		#region Elements
		public float[] Elements 
		{
			get
			{
				// Returns a copy, so writing into the array leaves the matrix unchanged.
				return (float[])_transformMatrix.Elements.Clone();
			}
		}
		#endregion

		#region IsIdentity
		public bool IsIdentity 
		{
			get
			{
				return _transformMatrix.IsIdentity;
			}
		}
		#endregion
		
		#region IsInvertible
		public bool IsInvertible
		{
			get
			{
				return _transformMatrix.IsInvertible;
			}
		}
		#endregion

		#region OffsetX
		public float OffsetX 
		{
			get
			{
				return _transformMatrix.OffsetX;
			}
		}
		#endregion
		
		#region OffsetY
		public float OffsetY 
		{
			get
			{
				return _transformMatrix.OffsetY;
			}
		}
		#endregion

		#region TransformMatrix
		public System.Drawing.Drawing2D.Matrix TransformMatrix 
		{
			get
			{
				// Returns a clone, so changes made to it do not reach this object.
				return _transformMatrix.Clone();
			}
		}
		#endregion

		#region Clone
		public object Clone()  
		{
			// Shallow copy: the clone shares both underlying matrices and the Transformed
			// handlers, so a transform on either object changes both.
			return (Matrix)MemberwiseClone();
		}
		#endregion
		    	
		#region Multiply
		public void Multiply(Matrix matrix)
		{
			Multiply(matrix,MatrixOrder.Prepend);
		}
			
		public void Multiply(System.Drawing.Drawing2D.Matrix matrix)
		{
			Multiply(matrix,MatrixOrder.Prepend);
		}

		public void Multiply(Matrix matrix,MatrixOrder order)
		{
			// Uses the other object's _innerMatrix, which includes any page-unit scale applied to
			// it, not the matrix behind its Elements.
			Multiply(matrix._innerMatrix.Clone(),order);
		}
		
		public void Multiply(System.Drawing.Drawing2D.Matrix matrix,MatrixOrder order)
		{
			// Applies the same product to both matrices so they stay in step apart from page-unit
			// scale.
			_innerMatrix.Multiply(matrix,order);
			_transformMatrix.Multiply(matrix,order);
			if(Transformed != null)
			{
				string tranform = "MultiplyTransform";
				object [] parameters = new object [] {matrix};
				TranformedEventArgs args  = new TranformedEventArgs(tranform,parameters,order);
				Transformed(this,args);
			}
		}
		#endregion
		
		#region Reset
		public void Reset()
		{
			// The arguments capture a clone of _innerMatrix before both matrices are reset, so
			// handlers receive the matrix being discarded; the event fires only after the reset.
			TranformedEventArgs args = null;
			if(Transformed != null)
			{
				string tranform = "ResetTransform";
				object [] parameters = new object [] {_innerMatrix.Clone()};
				args  = new TranformedEventArgs(tranform,parameters,MatrixOrder.Prepend);
			}
			_innerMatrix.Reset();
			_transformMatrix.Reset();
			if(args != null && Transformed != null)
			{
				Transformed(this,args);
			}
		}
		#endregion

		#region Rotate
		public void Rotate(float angle)
		{
			Rotate(angle,MatrixOrder.Prepend);
		}
		
		public void Rotate(float angle,MatrixOrder order)
		{
			_innerMatrix.Rotate(angle,order);
			_transformMatrix.Rotate(angle,order);
			if(Transformed != null)
			{
				string tranform = "RotateTransform";
				object [] parameters = new object [] {angle};
				TranformedEventArgs args  = new TranformedEventArgs(tranform,parameters,order);
				Transformed(this,args);
			}
		}
		#endregion
		
		#region Scale
		public void Scale(float scaleX,float scaleY)
		{
			Scale(scaleX,scaleY,MatrixOrder.Prepend);
		}
		
		/// <summary>
		/// Prepend applies the new scale before the existing transform: after Translate(10,0),
		/// prepending Scale(2,2) maps point (1,0) to (2,0) then (12,0), while appending gives
		/// (11,0) then (22,0).
		/// </summary>
		public void Scale(float scaleX,float scaleY,MatrixOrder order)
		{
			_innerMatrix.Scale(scaleX,scaleY,order);
			_transformMatrix.Scale(scaleX,scaleY,order);
			if(Transformed != null)
			{
				string tranform = "ScaleTransform";
				object [] parameters = new object [] {scaleX,scaleY};
				TranformedEventArgs args  = new TranformedEventArgs(tranform,parameters,order);
				Transformed(this,args);
			}
		}
		#endregion

		#region Translate
		public void Translate(float offsetX,float offsetY)
		{
			Translate(offsetX,offsetY,MatrixOrder.Prepend);
		}
		
		public void Translate(float offsetX,float offsetY,MatrixOrder order)
		{
			_innerMatrix.Translate(offsetX,offsetY,order);
			_transformMatrix.Translate(offsetX,offsetY,order);
			if(Transformed != null)
			{
				string tranform = "TranslateTransform";
				object [] parameters = new object [] {offsetX,offsetY};
				TranformedEventArgs args  = new TranformedEventArgs(tranform,parameters,order);
				Transformed(this,args);
			}
		}
		#endregion
		
		#region PageUnitScale
		/// <summary>
		/// Scales only _innerMatrix, always prepended, so Elements, OffsetX and OffsetY do not
		/// reflect it; the event is still raised so listeners can apply the same scale.
		/// </summary>
		internal void PageUnitScale(float scaleX,float scaleY)
		{
			_innerMatrix.Scale(scaleX,scaleY,MatrixOrder.Prepend);
			if(Transformed != null)
			{
				string tranform = "PageUnitScale";
				object [] parameters = new object [] {scaleX,scaleY};
				TranformedEventArgs args  = new TranformedEventArgs(tranform,parameters,MatrixOrder.Prepend);
				Transformed(this,args);
			}
		}
		#endregion

		#region IDispose
		public void Dispose() 
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
			
		/// <summary>
		/// From the finalizer, with false, neither matrix is disposed and the object is only marked
		/// disposed; a second explicit call does nothing more.
		/// </summary>
		protected virtual void Dispose(bool disposing) 
		{
			if(!this.disposed)
			{
				if(disposing)
				{
					_innerMatrix.Dispose();
					_transformMatrix.Dispose();
				}
			}
			disposed = true;
		}
		
		~Matrix() 
		{
			Dispose(false);
		}
		#endregion

		private System.Drawing.Drawing2D.Matrix _innerMatrix;
	    private System.Drawing.Drawing2D.Matrix _transformMatrix;
	    private bool disposed = false;
	}
}
