/*
 * Holds a list of Article objects and narrows and reorders it in place according to stored
 * settings. The no-argument Select runs a fixed pipeline, and each step rewrites the inherited
 * List. It sorts by SelSortType and SelSortDirection, keeps the Filter matches, applies the
 * publish mode, then applies the selection type. The settings persist between calls.
 * CopySelectionStyle copies them as a group, and both Clone and the RecentCount step use it. Long
 * loops call Yield so that a Windows Forms message loop keeps running while a selection is built.
 */
using System;
using System.Collections;
using System.Web;

namespace Galvirel.Applications.BlogObjects.Collections
{
	public class ArticleSelection:ArticleCollection
	{
		/// <summary>
		/// Replaced by reference through the Filter property and CopySelectionStyle, so several
		/// selections can share one filter object.
		/// </summary>
		private ArticleFilter filter=new ArticleFilter();
		private SortDirection curSortDir=SortDirection.Ascending;
		private SortType curSortType=SortType.Index;

		private SelectionType sesSelType=SelectionType.Published;
		private SelectionMode sesSelMode=SelectionMode.Created;
		/// <summary>
		/// Select reads this as an amount of SelValueTimeUnit for RecentDate and as a maximum
		/// article count for RecentCount. With RecentDate and the default unit, seven means the
		/// last seven days.
		/// </summary>
		private int selValue=7;
		private SelectionValueTimeUnit tu=SelectionValueTimeUnit.Days;
		private Publishing.Drop.PublishMode pm=Publishing.Drop.PublishMode.NewModified;
		
		/// <summary>
		/// When true, the Blog publish mode empties the list before the selection-type step runs.
		/// </summary>
		private bool clearOnBlogOnly=true;

		/// <summary>
		/// Read only by the User selection type, which replaces the list with this array; when it
		/// is null, that selection comes out empty.
		/// </summary>
		public Article[]UserSelectedArticles=null;

		public enum SelectionMode
		{
			Created,
			CreatedModified,
			Published,
			PublishedModified
		}
		public enum SelectionType
		{
			RecentDate,
			Published,
			RecentCount,
			User,
			All
		}
		public enum SelectionValueTimeUnit
		{
			Minutes,
			Hours,
			Days,
			Weeks,
			Months,
			Years
		}
		
		public enum SortDirection
		{
			Ascending,
			Descending
		}
		public enum SortType
		{
			Title,
			Category,
			CreateDate,
			ModifyDate,
			PublishDate,
			Index,
			User
		}

		/// <summary>
		/// New selections hide deleted articles and show undeleted ones through the default filter.
		/// </summary>
		public ArticleSelection()
		{
			filter.ShowDeleted=false;
			filter.ShowUndeleted=true;
		}
		/// <summary>
		/// Copies the article references but none of the settings; CopySelectionStyle or Clone
		/// carries the settings as well.
		/// </summary>
		public ArticleSelection(ArticleSelection articles):this()
		{
			for(int i=0;i<articles.Count;i++)
			{
				Article art=(Article)articles[i];
				this.List.Add(art);
			}
		}
		public ArticleSelection(MappedArticleCollection articles):this()
		{
			for(int i=0;i<articles.Count;i++)
			{
				Article art=(Article)articles[i];
				this.List.Add(art);
			}
		}
		public ArticleSelection(Article[] articles):this()
		{
			for(int i=0;i<articles.Length;i++)
			{
				Article article=(Article)articles.GetValue(i);
				this.List.Add(article);
			}
		}

		public ArticleFilter Filter
		{
			get{return filter;}
			set{filter=value;}
		}
		/// <summary>
		/// Keeps only the articles the given filter matches, in their current order. They are
		/// collected first and written back after the list is cleared.
		/// </summary>
		public void Select(ArticleFilter filter)
		{
			ArrayList arts=new ArrayList();
			for(int i=0;i<List.Count;i++)
			{
				if(filter.Match(((Article)List[i])))
				{
					arts.Add(List[i]);
				}
			}
			List.Clear();
			for(int i=0;i<arts.Count;i++)
			{
				Article art=(Article)arts[i];
				List.Add(art);
			}
		}

		public SortDirection SelSortDirection
		{
			get{return curSortDir;}
			set{curSortDir=value;}
		}
		public SortType SelSortType
		{
			get{return curSortType;}
			set{curSortType=value;}
		}
		public void Sort()
		{
			this.Sort(this.SelSortType,this.SelSortDirection);
		}
		/// <summary>
		/// Index and User keep the current order. The other types run an insertion sort that places
		/// each article before the first already-placed one it is strictly less than, or at the
		/// end. On create dates 3,1,2 this gives [3], then [1,3], then [1,2,3]. Equal keys keep
		/// their incoming order in an ascending result.
		/// </summary>
		public void Sort(SortType sortType,SortDirection sortDirection)
		{
			IList srtList=List;
			ArrayList arts=new ArrayList();
			try
			{
				if(sortType==SortType.Index || sortType == SortType.User)
				{
					for(int i = 0;i<srtList.Count;i++)
					{
						arts.Add(srtList[i]);
					}
				}else{
					for(int k=0;k<srtList.Count;k++)
					{
						Yield();
						Article art=(Article)srtList[k];
						bool inserted=false;
						for(int artInd=0;artInd<arts.Count;artInd++)
						{
							Yield();
							Article sortedArt=(Article)arts[artInd];

							// Title and Category are compared with string CompareTo; the three
							// dates are compared with DateTime ordering.
							switch(sortType)
							{
								case SortType.Title: 
									if(art.Title.CompareTo(sortedArt.Title) < 0)
									{
										arts.Insert(artInd,art); inserted=true;
									}
									break;
								case SortType.Category:
									if(art.Category.CompareTo(sortedArt.Category) < 0)
									{
										arts.Insert(artInd,art); inserted=true;
									}
									break;
								case SortType.CreateDate:
									if(art.CreateDate < sortedArt.CreateDate)
									{
										arts.Insert(artInd,art); inserted=true;
									}
									break;
								case SortType.ModifyDate:
									if(art.ModifyDate<sortedArt.ModifyDate)
									{
										arts.Insert(artInd,art); inserted=true;
									}
									break;
								case SortType.PublishDate:
									if(art.PublishDate<sortedArt.PublishDate)
									{
										arts.Insert(artInd,art); inserted=true;
									}
									break;
							}
							if(inserted) break;
						}
						if(inserted==false)
						{
							arts.Add(art);
						}
					}
				}
				// Descending reverses the ascending result by inserting each article at the front,
				// so ties also come out in reverse.
				if(sortDirection==SortDirection.Descending)
				{
					ArrayList reversedArts=new ArrayList();
					for(int i=0;i<arts.Count;i++)
					{
						reversedArts.Insert(0,arts[i]);
					}
					arts=reversedArts;
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}

			// The result is written back into the same inner list, so the collection is reordered
			// in place.
			srtList.Clear();

			for(int artInd=0;artInd<arts.Count;artInd++)
			{
				srtList.Add(arts[artInd]);
			}
		}
		public SelectionType SelType
		{
			get{return sesSelType;}
			set{sesSelType=value;}
		}
		public SelectionMode SelMode
		{
			get{return sesSelMode;}
			set{sesSelMode=value;}
		}
		public int SelValue
		{
			get{return selValue;}
			set{selValue=value;}
		}
		public SelectionValueTimeUnit SelValueTimeUnit
		{
			get{return tu;}
			set{tu=value;}
		}
		public Publishing.Drop.PublishMode SelPublishMode
		{
			get{return pm;}
			set{pm=value;}
		}

		public bool ClearOnBlogOnly
		{
			get{return clearOnBlogOnly;}
			set{clearOnBlogOnly=value;}
		}

		/// <summary>
		/// Sleep(0) gives up the time slice and DoEvents pumps pending window messages, which keeps
		/// a form responsive during long loops. Any exception from either call is ignored.
		/// </summary>
		public void Yield()
		{
			try
			{
				System.Threading.Thread.Sleep(0);
				System.Windows.Forms.Application.DoEvents();
			}
			catch
			{

			}
		}
		/// <summary>
		/// Each step reads the list left by the previous one, so the order matters. Sorting first
		/// lets the later filtering steps keep that order, while the RecentCount step sorts its own
		/// copy again.
		/// </summary>
		public void Select()
		{
			Sort();

			if(this.Filter!=null)
			{
				Select(this.Filter);
			}
			ArrayList arts=new ArrayList();

			// New keeps undeleted articles whose publish date string is empty. NewModified also
			// keeps undeleted articles flagged Modified. Blog may empty the list, and All leaves
			// it untouched.
			switch(SelPublishMode)
			{
				case Publishing.Drop.PublishMode.New:
					for(int i=0;i<List.Count;i++)
					{
						Article art=(Article)List[i];
						if(art.Deleted==false && art.PublishDateString=="")
						{
							arts.Add(art);
						}
					}
					List.Clear();
					for(int i=0;i<arts.Count;i++)
					{
						Article art=(Article)arts[i];
						List.Add(art);
					}
					break;
				case Publishing.Drop.PublishMode.NewModified:
					for(int i=0;i<List.Count;i++)
					{
						Article art=(Article)List[i];
						if(art.Deleted==false)
						{
							if(art.PublishDateString=="" || art.Modified==true)
							{
								arts.Add(art);
							}
						}
					}
					List.Clear();
					for(int i=0;i<arts.Count;i++)
					{
						Article art=(Article)arts[i];
						List.Add(art);
					}
					break;
				case Publishing.Drop.PublishMode.Blog:
					if(this.ClearOnBlogOnly)
					{
						List.Clear();
					}
					break;
				case Publishing.Drop.PublishMode.All:
					//Do nothing
					break;
			}
			
			arts=new ArrayList();
			// Builds the final contents in arts; only the User case writes the list directly and
			// returns early.
			switch(SelType)
			{
				case SelectionType.Published:
					for(int i=0;i<List.Count;i++)
					{
						Yield();
						Article art=(Article)List[i];
						if(art.PublishDateString.Trim()!="")
						{
							if(art.Deleted==false) arts.Add(art);
						}
					}
					break;
				case SelectionType.RecentDate:
					for(int i=0;i<List.Count;i++)
					{
						Yield();
						Article art=(Article)List[i];
						if(art.Deleted==false)
						{
							DateTime now=DateTime.Now;
							DateTime dt1=now;
							DateTime dt2=now;
							DateTime dt3=now;
							// A date whose getter throws stays at now. Now plus a non-negative
							// amount is never before now, so such an article is kept.
							try{dt1=art.CreateDate;}catch{}
							try{dt2=art.ModifyDate;}catch{}
							try{dt3=art.PublishDate;}catch{}
							// An article is kept when its date plus SelValue units is at or after
							// now. With SelValue 7 in Days, an article created five days ago gives
							// a date two days ahead and is kept. One created ten days ago gives
							// three days ago and is dropped. The Modified variants keep an article
							// when either of their two dates passes.
							switch(SelMode)
							{
								case SelectionMode.Created:
									switch(SelValueTimeUnit)
									{
										case SelectionValueTimeUnit.Days:
											if(dt1.AddDays(this.SelValue)>=now) arts.Add(art);break;
										case SelectionValueTimeUnit.Hours:
											if(dt1.AddHours(this.SelValue)>=now) arts.Add(art);break;
										case SelectionValueTimeUnit.Minutes:
											if(dt1.AddMinutes(this.SelValue)>=now) arts.Add(art);break;
										case SelectionValueTimeUnit.Months:
											if(dt1.AddMonths(this.SelValue)>=now) arts.Add(art);break;
										case SelectionValueTimeUnit.Weeks:
											// Weeks are counted as SelValue times seven days.
											if(dt1.AddDays(this.SelValue*7)>=now) arts.Add(art);break;
										case SelectionValueTimeUnit.Years:
											if(dt1.AddYears(this.SelValue)>=now) arts.Add(art);break;
									}break;
								case SelectionMode.CreatedModified:
									switch(SelValueTimeUnit)
									{
										case SelectionValueTimeUnit.Days:
											if(dt1.AddDays(this.SelValue)>=now  || dt2.AddDays(this.SelValue)>=now) arts.Add(art);break;
										case SelectionValueTimeUnit.Hours:
											if(dt1.AddHours(this.SelValue)>=now  || dt2.AddHours(this.SelValue)>=now) arts.Add(art);break;
										case SelectionValueTimeUnit.Minutes:
											if(dt1.AddMinutes(this.SelValue)>=now  || dt2.AddMinutes(this.SelValue)>=now) arts.Add(art);break;
										case SelectionValueTimeUnit.Months:
											if(dt1.AddMonths(this.SelValue)>=now  || dt2.AddMonths(this.SelValue)>=now) arts.Add(art);break;
										case SelectionValueTimeUnit.Weeks:
											if(dt1.AddDays(this.SelValue*7)>=now  || dt2.AddDays(this.SelValue*7)>=now) arts.Add(art);break;
										case SelectionValueTimeUnit.Years:
											if(dt1.AddYears(this.SelValue)>=now  || dt2.AddYears(this.SelValue)>=now) arts.Add(art);break;
									}
									break;
								case SelectionMode.Published:
									switch(SelValueTimeUnit)
									{
										case SelectionValueTimeUnit.Days:
											if(dt3.AddDays(this.SelValue)>=now) arts.Add(art);break;
										case SelectionValueTimeUnit.Hours:
											if(dt3.AddHours(this.SelValue)>=now) arts.Add(art);break;
										case SelectionValueTimeUnit.Minutes:
											if(dt3.AddMinutes(this.SelValue)>=now) arts.Add(art);break;
										case SelectionValueTimeUnit.Months:
											if(dt3.AddMonths(this.SelValue)>=now) arts.Add(art);break;
										case SelectionValueTimeUnit.Weeks:
											if(dt3.AddDays(this.SelValue*7)>=now) arts.Add(art);break;
										case SelectionValueTimeUnit.Years:
											if(dt3.AddYears(this.SelValue)>=now) arts.Add(art);break;
									}break;
								case SelectionMode.PublishedModified:
									switch(SelValueTimeUnit)
									{
										case SelectionValueTimeUnit.Days:
											if(dt3.AddDays(this.SelValue)>=now  || dt2.AddDays(this.SelValue)>=now) arts.Add(art);break;
										case SelectionValueTimeUnit.Hours:
											if(dt3.AddHours(this.SelValue)>=now  || dt2.AddHours(this.SelValue)>=now) arts.Add(art);break;
										case SelectionValueTimeUnit.Minutes:
											if(dt3.AddMinutes(this.SelValue)>=now  || dt2.AddMinutes(this.SelValue)>=now) arts.Add(art);break;
										case SelectionValueTimeUnit.Months:
											if(dt3.AddMonths(this.SelValue)>=now  || dt2.AddMonths(this.SelValue)>=now) arts.Add(art);break;
										case SelectionValueTimeUnit.Weeks:
											if(dt3.AddDays(this.SelValue*7)>=now  || dt2.AddDays(this.SelValue*7)>=now) arts.Add(art);break;
										case SelectionValueTimeUnit.Years:
											if(dt3.AddYears(this.SelValue)>=now  || dt2.AddYears(this.SelValue)>=now) arts.Add(art);break;
									}break;
							}
						}
					}
					break;
				case SelectionType.RecentCount:
					// Collects the candidates newest first into a separate selection that carries
					// the same settings, then takes the first SelValue of them.
					ArticleSelection selArticles=new ArticleSelection();

					selArticles.CopySelectionStyle(this);
					for(int i=0;i<List.Count;i++)
					{
						Yield();
						Article tArt=(Article)List[i];
						// These two checks read the deleted and undeleted flags straight from
						// Filter.
						if(tArt.Deleted==false || this.Filter.ShowDeleted)
						{
							if(tArt.Deleted==true || this.Filter.ShowUndeleted==true)
							{
								bool inserted=false;
								for(int selInd=0;selInd<selArticles.Count;selInd++)
								{
									Yield();
									Article sArt=selArticles[selInd];
									
									// Inserts before the first collected article that is older by
									// the mode's date, so the newest come first. The Modified
									// modes insert when either of the two dates is later.
									switch(SelMode)
									{
										case SelectionMode.Created:
											if(tArt.CreateDate>sArt.CreateDate)
											{
												selArticles.Insert(selInd,tArt); inserted=true;
											}break;
										case SelectionMode.CreatedModified:
											if(tArt.CreateDate>sArt.CreateDate || tArt.ModifyDate>sArt.ModifyDate)
											{
												selArticles.Insert(selInd,tArt); inserted=true;
											}break;
										case SelectionMode.Published:
											if(tArt.PublishDate>sArt.PublishDate)
											{
												selArticles.Insert(selInd,tArt); inserted=true;
											}break;
										case SelectionMode.PublishedModified:
											if(tArt.PublishDate>sArt.PublishDate || tArt.ModifyDate>sArt.ModifyDate)
											{
												selArticles.Insert(selInd,tArt); inserted=true;
											}break;
									}
									if(inserted) break;
								}
								if(inserted==false)
								{
									selArticles.Add(tArt);
								}
							}
						}
					}
					// Re-sorts the candidates by the copied sort type and direction before
					// counting; with Index or User and Ascending, the newest-first order stays.
					// For SelValue 3 and five candidates, the first three are kept. When there are
					// fewer candidates than SelValue, all of them are kept.
					selArticles.Sort();
					for(int artInd=0;artInd<this.SelValue && artInd<selArticles.Count;artInd++)
					{
						arts.Add(selArticles[artInd]);
					}
					break;
				case SelectionType.User:
					// Replaces whatever the earlier steps left with the user's array and returns,
					// skipping the final copy below.
					if(this.UserSelectedArticles!=null)
					{
						this.List.Clear();
						for(int i=0;i<UserSelectedArticles.Length;i++)
						{
							Yield();
							Article uArt=(Article)this.UserSelectedArticles.GetValue(i);
							List.Add(uArt);
						}
						return;
					}else{
						List.Clear();
						return;
					}
			}
			List.Clear();
			
			for(int i=0;i<arts.Count;i++)
			{
				Article art=(Article)arts[i];
				List.Add(art);
			}
		}

		/// <summary>
		/// Copies the references into a typed Article array, so changing the array does not change
		/// the list.
		/// </summary>
		public Article[] ToArray()
		{
			ArrayList arts=new ArrayList();
			foreach(Article art in List)
			{
				arts.Add(art);
			}
			return (Article[])arts.ToArray(typeof(Article));
		}
		/// <summary>
		/// The new selection holds the same Article objects and the same settings, including the
		/// same Filter object.
		/// </summary>
		public ArticleSelection Clone()
		{
			ArticleSelection aSel=new ArticleSelection(this);
			aSel.CopySelectionStyle(this);
			return aSel;
		}
		public void CopySortStyle(ArticleSelection source)
		{
			this.SelSortDirection=source.SelSortDirection;
			this.SelSortType=source.SelSortType;
		}
		/// <summary>
		/// Filter and UserSelectedArticles are assigned by reference, so both selections then share
		/// them.
		/// </summary>
		public void CopySelectionStyle(ArticleSelection source)
		{
			this.ClearOnBlogOnly=source.ClearOnBlogOnly;
			this.Filter=source.Filter;
			this.SelMode=source.SelMode;
			this.SelPublishMode=source.SelPublishMode;
			this.SelSortDirection=source.SelSortDirection;
			this.SelSortType=source.SelSortType;
			this.SelType=source.SelType;
			this.SelValue=source.SelValue;
			this.SelValueTimeUnit=source.SelValueTimeUnit;
			this.UserSelectedArticles=source.UserSelectedArticles;
		}
	}
}
