/*
 * Typed list of FtpFileMapEntry values built on CollectionBase, so every add, insert and indexer
 * write goes through the inner List, which stores each entry boxed. Reading an item unboxes it
 * into a copy: changing a property on that copy leaves the stored entry as it was until it is
 * assigned back through the indexer. The nested enumerator wraps the base one so foreach yields
 * typed entries.
 */
using System;
using System.Collections;
using Galvirel.Applications.BlogObjects.Publishing.Drops;

namespace Galvirel.Applications.BlogObjects.Collections {
    [
    Serializable(),
    ]
    public class FtpFileMapEntryCollection : CollectionBase {
        
        public FtpFileMapEntryCollection()
            : base() {
        }
        /// <summary>
        /// A null argument throws when its Count is read; entries are appended in order.
        /// </summary>
        public FtpFileMapEntryCollection(FtpFileMapEntryCollection value) {
            this.AddRange(value);
        }
        public FtpFileMapEntryCollection(FtpFileMapEntry[] value) {
            this.AddRange(value);
        }

        public FtpFileMapEntry this[int index] {
            get {return ((FtpFileMapEntry)(List[index]));}
            set {List[index] = value;}
        }

        public int Add(FtpFileMapEntry value) {
            return(List.Add(value));
        }
        public void AddRange(FtpFileMapEntry[] value) {
            for (int i = 0; (i < value.Length); i = (i + 1)) {
                this.Add(value[i]);
            }
        }
        public void AddRange(FtpFileMapEntryCollection value) {
            for (int i = 0; (i < value.Count); i = (i + 1)) {
                this.Add(value[i]);
            }
        }

        /// <summary>
        /// Entries are structs, so matching uses field-by-field equality: two entries with the same
        /// Local, Remote and FtpAction are equal, and Remove drops only the first match.
        /// </summary>
        public bool Contains(FtpFileMapEntry value) {
            return(List.Contains(value));
        }
        public void CopyTo(FtpFileMapEntry[] array, int index) {
            ((ICollection)(List)).CopyTo(array, index);
        }
        public int IndexOf(FtpFileMapEntry value) {
            return(List.IndexOf(value));
        }
        public void Insert(int index, FtpFileMapEntry value) {
            List.Insert(index, value);
        }
        /// <summary>
        /// Hides the base method so foreach over this type yields FtpFileMapEntry without a cast.
        /// </summary>
        public new FtpFileMapEntryEnumerator GetEnumerator()
        {
            return new FtpFileMapEntryEnumerator(this);
        }
        public void Remove(FtpFileMapEntry value) {
            List.Remove(value);
        }

        public class FtpFileMapEntryEnumerator : IEnumerator
        {
            private IEnumerator baseEnumerator;
            private IEnumerable temp;

            /// <summary>
            /// Changing the collection while enumerating makes the next MoveNext throw.
            /// </summary>
            public FtpFileMapEntryEnumerator(FtpFileMapEntryCollection mappings) {
                this.temp = mappings;
                this.baseEnumerator = temp.GetEnumerator();
            }

            public FtpFileMapEntry Current {
                get { return (FtpFileMapEntry)baseEnumerator.Current; }
            }

            object IEnumerator.Current {
                get { return baseEnumerator.Current; }
            }

            public bool MoveNext() { return baseEnumerator.MoveNext(); }
            bool IEnumerator.MoveNext() {return baseEnumerator.MoveNext(); }

            public void Reset() { baseEnumerator.Reset(); }
            void IEnumerator.Reset() { baseEnumerator.Reset(); }

        }
    }
}
