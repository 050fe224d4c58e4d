/*
 * Gives typed iteration over a BlogCollection by wrapping the enumerator that CollectionBase
 * supplies and casting each item to Blog. The cast to IEnumerable reaches CollectionBase's
 * enumerator; calling BlogCollection's own GetEnumerator instead would create another
 * BlogEnumerator, which would do the same again without end. The public and explicit interface
 * members all forward to that one inner enumerator, so they share a single position.
 */
using System.Collections;

namespace Galvirel.Applications.BlogObjects.Collections
{
    public class BlogEnumerator : IEnumerator
    {
        private IEnumerator baseEnumerator;
        private IEnumerable temp;
        public BlogEnumerator(BlogCollection mappings)
        {
            this.temp = (IEnumerable)(mappings);
            this.baseEnumerator = temp.GetEnumerator();
        }

        public Blog Current
        {
            get { 
				return (Blog)(this.baseEnumerator.Current); 
			}
        }

        object IEnumerator.Current
        {
            get { return (this.baseEnumerator.Current); }
        }

        public bool MoveNext()
        {
            return this.baseEnumerator.MoveNext();
        }

        bool IEnumerator.MoveNext()
        {
            return this.baseEnumerator.MoveNext();
        }

        public void Reset()
        {
            this.baseEnumerator.Reset();
        }

        void IEnumerator.Reset()
        {
            this.baseEnumerator.Reset();
        }
    }
}
