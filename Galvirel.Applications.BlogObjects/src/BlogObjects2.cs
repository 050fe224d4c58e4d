/*
 * Wraps blog XML and filters articles. ArticleCategory is a view over one category XmlNode: its
 * name and "domain" are read from and written to that node directly, and its equality operators
 * compare the wrapped nodes. ArticleFilter decides whether an Article passes. It checks, in order,
 * its sub-filters, the deleted and undeleted flags, and four lists of DescribedString rules, each
 * applied through reflection to the Article property the rule names. Clone copies a filter
 * together with its whole sub-filter tree, and BasicBlogEventArgs carries a blog, a name and a
 * value.
 */
using System;
using System.Xml;
using Galvirel;
using Galvirel.Collections;
using System.Text.RegularExpressions;

/**
	Summary: this code provides an easy way to interface with the BlogAPI in C#.

	Can add new things with:
	((XmlDocument)instanceName.Xml).CreateElement("elementname");
*/

namespace Galvirel.Applications.BlogObjects
{
	/// <summary>
	/// Holds no state besides the node, so two wrappers over the same node see each other's changes
	/// at once.
	/// </summary>
	public class ArticleCategory
	{
		protected XmlNode InnerNode;

		public ArticleCategory(XmlNode categoryNode)
		{
			InnerNode = categoryNode;
		}

		protected internal XmlNode CategoryNode
		{
			get
			{
				return InnerNode;
			}
		}

		public string Name
		{
			get
			{
				return this.CategoryNode.InnerText;
			}
			set
			{
				this.CategoryNode.InnerText = value;
			}
		}

		/// <summary>
		/// Joins domain and name with no separator, so domain "tech/" and name "dotnet" give
		/// "tech/dotnet".
		/// </summary>
		public string FullName
		{
			get
			{
				return this.Domain + this.Name;
			}
		}

		public string Domain
		{
			get
			{
				return XmlUtil.GetXmlAttribute(this.CategoryNode, "domain");
			}
			set
			{
				// Only the empty string removes the attribute; any other value, null included,
				// goes to XmlUtil.SetXmlAttribute.
				if(value == "")
				{
					if(this.CategoryNode.Attributes["domain"] != null) 
					{
						this.CategoryNode.Attributes.Remove(this.CategoryNode.Attributes["domain"]);
					}
				}
				else
				{
					XmlUtil.SetXmlAttribute(this.CategoryNode, "domain", value);
				}
			}
		}

		/// <summary>
		/// With both operands non-null, two wrappers built separately over one node are equal.
		/// Otherwise object.Equals makes two nulls equal and a null never equal to an instance.
		/// </summary>
		public static bool operator ==(ArticleCategory a, ArticleCategory b)
		{
			if(!object.ReferenceEquals(a, null) && !object.ReferenceEquals(b, null))
			{
				return a.CategoryNode == b.CategoryNode;
			}
			else
			{
				return object.Equals(a, b);
			}
		}

		public static bool operator !=(ArticleCategory a, ArticleCategory b)
		{
			if(!object.ReferenceEquals(a, null) && !object.ReferenceEquals(b, null))
			{
				return a.CategoryNode != b.CategoryNode;
			}
			else
			{
				return !object.Equals(a, b);
			}
		}

		/// <summary>
		/// These keep the object defaults, so they compare wrapper identity rather than the wrapped
		/// node as == does.
		/// </summary>
		public override bool Equals(object obj)
		{
			return base.Equals (obj);
		}
		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}
	}

	public class ArticleFilter
	{
		public enum MatchQuality
		{
			Any,
			All
		}

		// whether this filter is enabled or not.
		private bool bEnabled = true;
		
		/// <summary>
		/// Each rule list stays null until its property getter first runs, and Match skips a list
		/// that is still null.
		/// </summary>
		private DescribedStringCollection oRequireContains = null;
		private DescribedStringCollection oFailContains = null;
		private DescribedStringCollection oRequireMatch = null;
		private DescribedStringCollection oFailMatch = null;
		private bool bCaseSensitive = false;

		private bool bShowDeleted = false;
		private bool bShowUndeleted = true;

		private string desc = "";

		private ArticleFilterCollection subFilters = new ArticleFilterCollection();
		private ArticleFilter.MatchQuality subFiltersMatchQuality = MatchQuality.Any;

		public ArticleFilter()
		{
			bEnabled = true;
		}

		public bool Enabled
		{
			get
			{
				return bEnabled;
			}
			set
			{
				this.bEnabled = value;
			}
		}

		

		/// <summary>
		/// A disabled filter passes every article, whatever its sub-filters or rules say.
		/// </summary>
		public bool Match(Article art)
		{	
			if(!bEnabled) return true;

			bool bMatched = false;

			// ! loop through each sub filter.
			if(SubFilters.Count > 0) 
			{
				// With All, the loop stops at the first failing sub-filter; with Any, one passing
				// sub-filter is enough. For sub-filters A passing and B failing, All rejects and
				// Any continues.
				foreach(ArticleFilter filter in SubFilters) 
				{
					bool bExit = false;
					switch(SubFiltersMatchQuality) 
					{
						case MatchQuality.All:
							if(!filter.Match(art)) 
							{
								bMatched = false;
								bExit = true;
							}
							else 
							{
								bMatched = true;
							}
							break;
						case MatchQuality.Any:
							if(filter.Match(art)) 
							{
								bMatched = true;
							}
							break;
					}
					
					if(bExit) break;
				}

				if(!bMatched) return false;
			}

			// From here bMatched starts true, and each rule below can only clear it.
			bMatched = true;

			// && binds before ||, so deleted articles need ShowDeleted and undeleted ones need
			// ShowUndeleted.
			if(art.Deleted && !ShowDeleted || !art.Deleted && !ShowUndeleted)
			{
				return false;
			}
			
			if(oRequireMatch != null)
			{
                for(int i = 0; i < oRequireMatch.Count; i++)
				{
					DescribedString req = oRequireMatch[i];
					
					// A rule whose type, trimmed and lowercased, is "datequery" takes the date
					// branch. Any other rule matches on property type by full name or short name,
					// or by an empty type for string properties. For example, Name "Title" with
					// Type "" checks a string Title property.
					if(req.Type.ToLower().Trim() != "datequery")
					{
						System.Reflection.PropertyInfo p = art.GetType().GetProperty(req.Name);

						if(p != null)
						{
							if(p.PropertyType.FullName == req.Type || p.PropertyType.Name == req.Type || p.PropertyType == typeof(string) && req.Type == "")
							{
								// The exact compare falls back to a lowercase compare, so this
								// list ignores CaseSensitive and "News" satisfies "news". A
								// missing property or mismatched type fails the article.
								if(p.GetValue(art, new object[0]).ToString() != req.Value)
								{
									if((p.GetValue(art, new object[0]).ToString()).ToLower() != req.Value.ToLower())
									{
										bMatched = false;
									}
								}
							}
							else
							{
								bMatched = false;
							}
						}
						else
						{
							bMatched = false;
						}
					}
					else
					{
						// The value reads "word(first)". The word is the text before the first
						// '(', and value1 lies between the first '(' and the first ')'.
						string v = req.Value.Trim();

						System.Reflection.PropertyInfo p = art.GetType().GetProperty(req.Name);
						
						string comparison = v.Substring(0, v.IndexOf("(")).Trim().ToLower();
						string value1 = v.Substring(v.IndexOf("(") + 1, v.IndexOf(")") - v.IndexOf("(") - 1);
						string value2 = "";

						// "on" compares calendar dates only, "before" and "after" are strict, and
						// "range" includes both ends. Any other word leaves bMatched unchanged.
						switch(comparison)
						{
							case "on":
								if(MiscUtil.ParseDateTime((p.GetValue(art, new object[0]).ToString())).Date != MiscUtil.ParseDateTime(value1).Date) 
								{
									bMatched = false;
								}
								break;
							case "before":
								if(MiscUtil.ParseDateTime((p.GetValue(art, new object[0]).ToString())) >= MiscUtil.ParseDateTime(value1))
								{
									bMatched = false;
								}
								break;
							case "after":
								if(MiscUtil.ParseDateTime((p.GetValue(art, new object[0]).ToString())) <= MiscUtil.ParseDateTime(value1))
								{
									bMatched = false;
								}
								break;
							case "range":
								// value2 lies between the last '(' and the last ')', so
								// "range(A)(B)" gives A and B.
								value2 = v.Substring(v.LastIndexOf("(") + 1, v.LastIndexOf(")") - v.LastIndexOf("(") - 1);

								if(MiscUtil.ParseDateTime((p.GetValue(art, new object[0]).ToString())) < MiscUtil.ParseDateTime(value1) || 
									MiscUtil.ParseDateTime(p.GetValue(art, new object[0]).ToString()) > MiscUtil.ParseDateTime(value2))
								{
									bMatched = false;
								}
								break;
						}
					}
				}
			}

			// A FailMatch rule rejects on equality, honouring CaseSensitive. Unlike the Require
			// lists, a missing property or mismatched type is simply ignored.
			if(bMatched && oFailMatch != null)
			{
				for(int i = 0; i < oFailMatch.Count; i++)
				{
					DescribedString req = oFailMatch[i];

					System.Reflection.PropertyInfo p = art.GetType().GetProperty(req.Name);

					if(p != null)
					{
						if(p.PropertyType.FullName == req.Type || p.PropertyType.Name == req.Type  || p.PropertyType == typeof(string) && req.Type == "")
						{
							if(p.GetValue(art, new object[0]).ToString() == req.Value && this.bCaseSensitive ||  
								(p.GetValue(art, new object[0]).ToString()).ToLower() == req.Value.ToLower() && !this.bCaseSensitive)
							{
								bMatched = false;
							}
						}
					}
				}
			}

			// Each rule needs its value as a substring of the property text, case-insensitive
			// unless CaseSensitive is set. A missing property or mismatched type fails.
			if(bMatched && oRequireContains != null)
			{
                for(int i = 0; i < oRequireContains.Count; i++)
				{
					DescribedString req = oRequireContains[i];

					System.Reflection.PropertyInfo p = art.GetType().GetProperty(req.Name);

					if(p != null)
					{
						if(p.PropertyType.FullName == req.Type || p.PropertyType.Name == req.Type || p.PropertyType == typeof(string) && req.Type == "")
						{
							if(p.GetValue(art, new object[0]).ToString().IndexOf(req.Value) == -1 && this.bCaseSensitive ||  
								(p.GetValue(art, new object[0]).ToString()).ToLower().IndexOf(req.Value.ToLower()) == -1 && !this.bCaseSensitive)
							{
								bMatched = false;
							}
						}
						else
						{
							bMatched = false;
						}
					}
					else
					{
						bMatched = false;
					}
				}
			}

			// Any occurrence of the value rejects the article; missing properties and mismatched
			// types are ignored.
			if(bMatched && oFailContains != null)
			{
				for(int i = 0; i < oFailContains.Count; i++)
				{
					DescribedString req = oFailContains[i];
					
					System.Reflection.PropertyInfo p = art.GetType().GetProperty(req.Name);

					if(p != null)
					{
						if(p.PropertyType.FullName == req.Type || p.PropertyType.Name == req.Type || p.PropertyType == typeof(string) && req.Type == "")
						{
							if(p.GetValue(art, new object[0]).ToString().IndexOf(req.Value) != -1 && this.bCaseSensitive ||  
								(p.GetValue(art, new object[0]).ToString()).ToLower().IndexOf(req.Value.ToLower()) != -1 && !this.bCaseSensitive)
							{
								bMatched = false;
							}
						}
					}
				}
			}

			return bMatched;
		}

		/// <summary>
		/// Creating the list on first read lets callers Add without null checks. Setting null turns
		/// the list off in Match until the next read.
		/// </summary>
		public DescribedStringCollection RequireContains
		{
			get
			{
				if(oRequireContains == null)
				{
					oRequireContains = new DescribedStringCollection();
				}
				return oRequireContains;
			}
			set
			{
				oRequireContains = value;
			}
		}

		public DescribedStringCollection FailContains
		{
			get
			{
				if(oFailContains == null)
				{
					oFailContains = new DescribedStringCollection();
				}
				return oFailContains;
			}
			set
			{
				oFailContains = value;
			}
		}

		public DescribedStringCollection RequireMatch
		{
			get
			{
				if(oRequireMatch == null)
				{
					oRequireMatch = new DescribedStringCollection();
				}
				return oRequireMatch;
			}
			set
			{
				oRequireMatch = value;
			}
		}

		public DescribedStringCollection FailMatch
		{
			get
			{
				if(oFailMatch == null)
				{
					oFailMatch = new DescribedStringCollection();
				}
				return oFailMatch;
			}
			set
			{
				oFailMatch = value;
			}
		}

		public bool CaseSensitive
		{
			get
			{
				return bCaseSensitive;
			}
			set
			{
				bCaseSensitive = value;
			}
		}

		public bool ShowDeleted
		{
			get
			{
				return bShowDeleted;
			}
			set
			{
				bShowDeleted = value;
				// Clearing one flag forces the other on, so both can never be false, which would
				// reject every article. The nested call sets true, so it does not recurse.
				if(value == false) ShowUndeleted = true;
			}
		}
	
		public bool ShowUndeleted
		{
			get
			{
				return bShowUndeleted;
			}
			set
			{
				bShowUndeleted = value;
				if(value == false) ShowDeleted = true;
			}
		}

		public string Description
		{
			get
			{
				return desc;
			}
			set
			{
				desc = value;
			}
		}
		
		/// <summary>
		/// No setter: the collection exists from construction and changes only through its own
		/// methods.
		/// </summary>
		public ArticleFilterCollection SubFilters
		{
			get
			{
				return subFilters;
			}
		}
		
		public MatchQuality SubFiltersMatchQuality
		{
			get
			{
				return subFiltersMatchQuality;
			}
			set
			{
				subFiltersMatchQuality = value;
			}
		}

		/// <summary>
		///		Clones an article filter into a new ArticleFilter object.
		/// </summary>
		public ArticleFilter Clone()
		{
			// The new filter starts with defaults, ShowDeleted false and ShowUndeleted true.
			ArticleFilter nFilter = new ArticleFilter();
			
			// ShowDeleted is copied before ShowUndeleted so that the pair ends up as in the
			// source.
			nFilter.ShowDeleted = this.ShowDeleted;
			nFilter.ShowUndeleted = this.ShowUndeleted;
			nFilter.Enabled = this.Enabled;
			nFilter.CaseSensitive = this.CaseSensitive;
			nFilter.Description = this.Description;
			// Rules are re-added from name, value and type, so the clone gets its own list
			// entries. Reading these properties on the source also creates its empty lists.
			foreach(DescribedString s in RequireContains) nFilter.RequireContains.Add(s.Name, s.Value, s.Type);
			foreach(DescribedString s in FailContains) nFilter.FailContains.Add(s.Name, s.Value, s.Type);
			foreach(DescribedString s in RequireMatch) nFilter.RequireMatch.Add(s.Name, s.Value, s.Type);
			foreach(DescribedString s in FailMatch) nFilter.FailMatch.Add(s.Name, s.Value, s.Type);

			// Sub-filters are cloned recursively, so changes to the copy's tree leave the source's
			// tree untouched.
			foreach(ArticleFilter filter in SubFilters)
			{
				nFilter.SubFilters.Add(filter.Clone());
			}

			nFilter.SubFiltersMatchQuality = this.SubFiltersMatchQuality;

			return nFilter;
		}
	}

	/// <summary>
	/// Plain public fields; the constructor accepts only a string, though Value is typed object.
	/// </summary>
	public class BasicBlogEventArgs
	{
		public Blog Blog;
		public string Name;
		public object Value;

		public BasicBlogEventArgs(Blog blog, string name, string value)
		{
			Blog = blog;
			Name = name;
			Value = value;
		}
	}
}
