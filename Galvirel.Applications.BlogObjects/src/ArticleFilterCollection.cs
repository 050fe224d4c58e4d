/*
 * Keeps ArticleFilter objects in a strongly typed list built on CollectionBase. Each member casts
 * to and from the untyped inner List, and the nested enumerator does the same during iteration. As
 * a result, foreach over the collection yields ArticleFilter values without casts.
 */
using System;
using System.Collections;
namespace Galvirel.Applications.BlogObjects {
	 public class ArticleFilterCollection : CollectionBase {
  public ArticleFilterCollection() {
  }
  /// <summary>
  /// Copies the items of the other collection one at a time through Add, so both collections hold
  /// the same filter objects but in separate lists.
  /// </summary>
  public ArticleFilterCollection(ArticleFilterCollection value) {
   this.AddRange(value);
  }

  public ArticleFilterCollection(ArticleFilter[] value) {
   this.AddRange(value);
  }

  public ArticleFilter this[int index] {
   get {
    return ((ArticleFilter)(List[index]));
   }
   set {
    List[index] = value;
   }
  }

  public int Add(ArticleFilter value) {
   return (List.Add(value));
  }
  public void AddRange(ArticleFilter[] value) {
   for (int i = 0; (i < value.Length); i = (i + 1)) {
    Add(value[i]);
   }
  }

  public void AddRange(ArticleFilterCollection value) {
   for (int i = 0; (i < value.Count); i = (i + 1)) {
    Add(value[i]);
   }
  }

  public bool Contains(ArticleFilter value) {
   return (List.Contains(value));
  }
  public void CopyTo(ArticleFilter[] array, int index) {
   ((ICollection)(List)).CopyTo(array, index);
  }

  public int IndexOf(ArticleFilter value) {
   return (List.IndexOf(value));
  }
  public void Insert(int index, ArticleFilter value) {
   List.Insert(index, value);
  }
  /// <summary>
  /// Returning the typed enumerator lets foreach bind to it by pattern. Its Current casts each
  /// item, so a non-ArticleFilter object stored through the IList interface fails at that point.
  /// </summary>
  public ArticleFilterEnumerator GetEnumerator() {
   return new ArticleFilterEnumerator(this);
  }

  public void Remove(ArticleFilter value) {
   List.Remove(value);
  }
  public class ArticleFilterEnumerator : IEnumerator {
   private IEnumerator baseEnumerator;
   private IEnumerable temp;
   public ArticleFilterEnumerator(ArticleFilterCollection mappings) {
    this.temp = ((IEnumerable)(mappings));
    this.baseEnumerator = temp.GetEnumerator();
   }

   public ArticleFilter Current {
    get {
     return ((ArticleFilter)(baseEnumerator.Current));
    }
   }
   object IEnumerator.Current {
    get {
     return baseEnumerator.Current;
    }
   }
   public bool MoveNext() {
    return baseEnumerator.MoveNext();
   }
   bool IEnumerator.MoveNext() {
    return baseEnumerator.MoveNext();
   }
   public void Reset() {
    baseEnumerator.Reset();
   }
   void IEnumerator.Reset() {
    baseEnumerator.Reset();
   }
  }

 }
}
