/*
 * Keeps an ordered set of Blog objects on CollectionBase and tracks one of them as the primary
 * blog. The first blog added or inserted into an empty collection becomes primary, replacing the
 * primary blog by position or id passes that role to the replacement, and removing it hands the
 * role to whatever blog is first. Changes through these members raise CollectionChanged, and a
 * change of primary blog raises PrimaryBlogChanged.
 */
using System;
using MSScriptControl;
using System.Collections;
using System.Windows.Forms;


namespace Galvirel.Applications.BlogObjects.Collections
{
public class BlogCollection : System.Collections.CollectionBase 
	{ 
		//member variables
		
		public event System.EventHandler CollectionChanged;
		public event System.EventHandler PrimaryBlogChanged;

		/// <summary>
		/// Null only while no blog has been made primary or after the last blog was removed.
		/// </summary>
		private Blog primary=null;

		// Constructors
		public BlogCollection() 
		{ 
		} 

		public BlogCollection(BlogCollection value) 
		{ 
			this.AddRange(value); 
		}

		public BlogCollection(Blog[] value) 
		{ 
			this.AddRange(value); 
		}

		public Blog this[int index] 
		{ 
			get 
			{ 
				return  (Blog)this.List[index]; 
			} 
			set 
			{ 
				// The check is made before the slot is overwritten; afterwards the old blog can no
				// longer be compared.
				bool wasPrimary = this.primary == (Blog)this.List[index];
				this.List[index] = value;
				if( wasPrimary )
					this.SetPrimary(value);
				this.RaiseChanged();
			} 
		} 
		
		
		private void RaiseChanged()
		{
			if( this.CollectionChanged != null )
			{
				this.CollectionChanged(this,new EventArgs() );
			}
		}
		
		
		/// <summary>
		/// Does nothing for the current primary blog. A blog not yet in the collection is added
		/// first, and that Add also raises CollectionChanged before PrimaryBlogChanged fires.
		/// </summary>
		private void SetPrimary( Blog blog )
		{
			if( this.primary == blog)
				return;
			bool found = false;
			foreach( Blog existing in this.List )
			{
				if( blog == existing )
				{
					found = true;
					break;
				}
			}
			//if the object is not yet in the collection we will
			//automatically add it
			if( !found )
			{
				this.Add(blog);
			}

			this.primary = blog;

			if( this.PrimaryBlogChanged != null )
			{
				this.PrimaryBlogChanged(this, new EventArgs() );
			}
		}

		public Blog PrimaryBlog
		{
			get
			{
				return this.primary;
			}
			set
			{
				this.SetPrimary(value);
			}
		}


		public Blog this[ string id] 
		{ 
			get 
			{ 
				for(int i=0;i<this.List.Count;i++)
				{
					if( ((Blog)this.List[i]).Id == id )
						return (Blog)this.List[i];
				}
				// A missing id throws here and in the setter instead of returning null.
				throw new ArgumentOutOfRangeException("'" + id + 
					"' is outside the valid range of IDs for the collection.");
			} 
			set 
			{ 
				for(int i=0;i<this.List.Count;i++)
				{
					if( ((Blog)this.List[i]).Id == id )
					{
						bool wasPrimary = this.primary == (Blog)this.List[i];
						// The replacement is appended, not put back in place: with A, B, C,
						// setting the id of B to X leaves A, C, X.
						this.List.RemoveAt(i);
						this.List.Add(value);
						if( wasPrimary )
							this.SetPrimary(value);
						
						this.RaiseChanged();
						return;
					}
				}
				throw new ArgumentOutOfRangeException("'" + id + 
					"' is outside the valid range of IDs for the collection.");
			} 
		} 
	
	
		public int Add(Blog value) 
		{ 
			int ndx = this.List.Add(value);

			// Only the first blog added to an empty collection becomes primary; later additions
			// leave it unchanged.
			if( this.primary == null)
				this.SetPrimary(value);
			
			this.RaiseChanged();
			
			return ndx;
		}
		
		public void AddRange(Blog[] value) 
		{ 
			// Each Add raises CollectionChanged, so a range of n blogs fires it n times, plus once
			// more at the end.
			for (int i = 0; i < value.Length; i++) 
			{ 
				this.Add(value[i]); 
			}

			if( this.primary == null && value.Length > 0)
				this.SetPrimary((Blog)value.GetValue(0));
			
			this.RaiseChanged();
		}



		public void AddRange(BlogCollection value) 
		{ 
			for (int i = 0; i < value.Count; i++) 
			{ 
				this.Add(value[i]); 
			}

			// The other collection's primary blog becomes this one's primary when this one had
			// none.
			if( this.primary == null && value.Count > 0)
				this.SetPrimary(value.PrimaryBlog);
			
			this.RaiseChanged();
		}

		public bool Contains(Blog value) 
		{ 
			return(this.List.Contains(value)); 
		}

		public void CopyTo(Blog[] array, int index) 
		{ 
			this.List.CopyTo(array, index); 
		}

		public int IndexOf(Blog value) 
		{ 
			return(this.List.IndexOf(value)); 
		}

		public void Insert(int index, Blog value) 
		{ 
			this.List.Insert(index, value);
			
			if( this.primary == null)
				this.SetPrimary(value);

			this.RaiseChanged();
		}

		public BlogEnumerator GetEnumerator() 
		{
			return new BlogEnumerator(this); 
		} 

		public void Remove(Blog value) 
		{ 
			this.List.Remove(value); 

			//if this was the primary blog, pick another one
			if( this.primary == value)
			{
				// The blog now at position 0 becomes primary; an emptied collection clears primary
				// without raising PrimaryBlogChanged.
				if( this.List.Count > 0)
				{
					this.SetPrimary(this[0]);
				}else{
					this.primary=null;
				}
			}
			this.RaiseChanged();
		} 
	}
}
