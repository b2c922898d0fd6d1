#region using

using System.Collections;
using System.Collections.Generic;

#endregion

namespace System.Collections.Specialized
{
    /// <summary>
    /// Adapts a StringCollection to IEnumerable&lt;string&gt; so it can be used where a generic
    /// string sequence is expected, such as LINQ. Each enumeration reads the wrapped collection
    /// live rather than a copy.
    /// </summary>
    public class StringCollectionEnumerable : IEnumerable<string>
    {
        private StringCollection underlyingCollection;

        public StringCollectionEnumerable(StringCollection underlyingCollection)
        {
            this.underlyingCollection = underlyingCollection;
        }

        public IEnumerator<string> GetEnumerator()
        {
            return new StringEnumeratorWrapper(underlyingCollection.GetEnumerator());
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Forwards the enumerator calls to a StringEnumerator.
    /// </summary>
    public class StringEnumeratorWrapper : IEnumerator<string>
    {
        private StringEnumerator underlyingEnumerator;

        public StringEnumeratorWrapper(StringEnumerator underlyingEnumerator)
        {
            this.underlyingEnumerator = underlyingEnumerator;
        }

        public string Current
        {
            get { return underlyingEnumerator.Current; }
        }

        /// <summary>
        /// Left empty on purpose: StringEnumerator is not disposable, so there is nothing to
        /// release.
        /// </summary>
        public void Dispose()
        {
        }

        object IEnumerator.Current
        {
            get { return underlyingEnumerator.Current; }
        }

        public bool MoveNext()
        {
            return underlyingEnumerator.MoveNext();
        }

        public void Reset()
        {
            underlyingEnumerator.Reset();
        }
    }
}
