/*
 * Wraps a typed array and adds iteration, search and conversion helpers, plus ICollection members
 * so that it can be enumerated and copied. Each instance loop or search forwards to a static
 * counterpart that takes the array explicitly. The four loop kinds (forward or reversed, with or
 * without an index) apply one filtering rule chosen by IterationCondition. Built from an array,
 * the wrapper keeps that same array, so writes through the indexer reach the caller's array; the
 * IEnumerable constructor builds a new array instead. InjectIntoList lets a callback append any
 * number of results per item.
 */
using System;
using System.Collections.Generic;
using System.Collections;
namespace Clipboard.NET.WinHandlers
{
    /// <summary>
    /// A more "Object Oriented" array implementation. 
    /// features:
    ///     Looping methods based on InjectIntoPredicate
    ///     returning Arrays & ArrayLists
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class XArray<T> : ICollection
    {
        private T[] internalArray=new T[0];
        public XArray() 
        {
        }
        /// <summary>
        /// A null array keeps the zero-length array, so Count is 0.
        /// </summary>
        public XArray(params T[] items)
        {

            if (items != null) {
                internalArray = items;
            }
        }

        /// <summary>
        /// Casts each element to T as it is enumerated; an element of another type throws
        /// InvalidCastException, and a null items argument throws at GetEnumerator.
        /// </summary>
        public XArray(IEnumerable items) 
        {
            List<T> list = new List<T>();
            IEnumerator enumerator = items.GetEnumerator();
            while (enumerator.MoveNext())
            {
                list.Add((T)enumerator.Current);
            }
            internalArray = list.ToArray();     
        }
        #region Loop Methods
        public void Each(EachPredicate<T> each) 
        {
            Each(internalArray, each,IterationCondition.Default);
        }
        public void EachWithIndex(EachWithIndexPredicate<T> each)
        {
            EachWithIndex(internalArray, each, IterationCondition.Default);
        }
        public void EachReversed(EachPredicate<T> each)
        {
            EachReversed(internalArray, each, IterationCondition.Default);
        }
        public void EachWithIndexReversed(EachWithIndexPredicate<T> each) 
        {
            EachWithIndexReversed(internalArray, each, IterationCondition.Default);
        }

        public void Each(EachPredicate<T> each, IterationCondition condition) 
        {
            Each(internalArray, each, condition);
        }
        public void EachWithIndex(EachWithIndexPredicate<T> each, IterationCondition condition)
        {
            EachWithIndex(internalArray, each, condition);
        }
        public void EachReversed(EachPredicate<T> each, IterationCondition condition)
        {
            EachReversed(internalArray, each, condition);
        }
        public void EachWithIndexReversed(EachWithIndexPredicate<T> each, IterationCondition condition)
        {
            EachWithIndexReversed(internalArray, each, condition);
        }

        /// <summary>
        /// These static methods declare their own T, which hides the class's T, so they accept any
        /// array type.
        /// </summary>
        public static void Each<T>(T[] array, EachPredicate<T> each) 
        {
            Each(array, each, IterationCondition.Default);
        }
        public static void EachReversed<T>(T[] array, EachPredicate<T> each)
        {
            EachReversed(array, each, IterationCondition.Default);
        }
        public static void EachWithIndex<T>(T[] array, EachWithIndexPredicate<T> each) 
        {
            EachWithIndex(array, each, IterationCondition.Default);
        }
        public static void EachWithIndexReversed<T>(T[] array, EachWithIndexPredicate<T> each) 
        {
            EachWithIndexReversed(array, each, IterationCondition.Default);
        }

        /// <summary>
        /// An item goes to the callback when condition is Default; when it is IgnoreNullItems and
        /// the item is non-null; or when it is IgnoreNullOrEmptyItems and the item's ToString is
        /// neither null nor empty. For ["a", null, ""] these visit 3, 2 and 1 items.
        /// </summary>
        public static void Each<T>(T[] array, EachPredicate<T> each,IterationCondition condition) 
        {
            if (array == null) throw new ArgumentNullException("array");
            if (each == null) throw new ArgumentNullException("each");
            for (int i = 0; i < array.Length; i++)
            {
                if (condition == IterationCondition.Default ||
                    (condition == IterationCondition.IgnoreNullItems && array[i]!=null) ||
                    (condition == IterationCondition.IgnoreNullOrEmptyItems && array[i] != null && !String.IsNullOrEmpty(array[i].ToString()))
                )
                    each(array[i]);
            }
        }
        /// <summary>
        /// Same filter as Each, visiting from the last index down to 0.
        /// </summary>
        public static void EachReversed<T>(T[] array, EachPredicate<T> each,IterationCondition condition)
        {
            if (array == null) throw new ArgumentNullException("array");
            if (each == null) throw new ArgumentNullException("each");
            for (int i = array.Length-1; i >= 0; i--)
            {
                if (condition == IterationCondition.Default ||
                   (condition == IterationCondition.IgnoreNullItems && array[i] != null) ||
                   (condition == IterationCondition.IgnoreNullOrEmptyItems && array[i] != null && !String.IsNullOrEmpty(array[i].ToString()))
               )
                    each(array[i]);
            }
        }
        /// <summary>
        /// The index is the item's position in the array, so skipped items leave gaps:
        /// IgnoreNullItems over ["a", null, "b"] gives 0 and 2.
        /// </summary>
        public static void EachWithIndex<T>(T[] array, EachWithIndexPredicate<T> each,IterationCondition condition)
        {
            if (array == null) throw new ArgumentNullException("array");
            if (each == null) throw new ArgumentNullException("each");
            for (int i = 0; i < array.Length; i++)
            {
                if (condition == IterationCondition.Default ||
                  (condition == IterationCondition.IgnoreNullItems && array[i] != null) ||
                  (condition == IterationCondition.IgnoreNullOrEmptyItems && array[i] != null && !String.IsNullOrEmpty(array[i].ToString()))
              )
                    each(array[i], i);
            }
        }
        public static void EachWithIndexReversed<T>(T[] array, EachWithIndexPredicate<T> each,IterationCondition condition)
        {
            if (array == null) throw new ArgumentNullException("array");
            if (each == null) throw new ArgumentNullException("each");
            for (int i = array.Length-1; i >= 0; i--)
            {
                if (condition == IterationCondition.Default ||
                  (condition == IterationCondition.IgnoreNullItems && array[i] != null) ||
                  (condition == IterationCondition.IgnoreNullOrEmptyItems && array[i] != null && !String.IsNullOrEmpty(array[i].ToString()))
              )
                    each(array[i], i);
            }
        }
        #endregion
        #region Search Methods
        public T Find(FindPredicate<T> find) {
           return Find(internalArray, find);
        }
        /// <summary>
        /// Returns the first match, or default(T) when none is found; for reference types a
        /// matching null item and no match both give null.
        /// </summary>
        public static T Find<T>(T[] array, FindPredicate<T> find) {
            if (array == null) { throw new ArgumentNullException("array"); }
            if (find == null) { throw new ArgumentNullException("find"); }
            for (int i = 0; i < array.Length; i++)
            {
                if (find(array[i])) return array[i];
            } 
            return default(T);
        }
        public XArray<T> FindAll(FindPredicate<T> find)
        {
            return FindAll(internalArray, find);
        }
        /// <summary>
        /// Matches keep their array order in a new array, which is empty when nothing matches.
        /// </summary>
        public static XArray<T> FindAll<T>(T[] array, FindPredicate<T> find)
        {
            if (array == null) { throw new ArgumentNullException("array"); }
            if (find == null) { throw new ArgumentNullException("find"); }
            List<T> list = new List<T>();
            for (int i = 0; i < array.Length; i++)
            {
                if (find(array[i])) list.Add(array[i]);
            }
            return new XArray<T>(list.ToArray());
        }
        #endregion
        #region props & misc

        /// <summary>
        /// Returns the internal array itself, so writing to it changes this XArray.
        /// </summary>
        public T[] AsArray
        {
            get { return internalArray; }
        }
        /// <summary>
        /// Builds a new list on every read; changes to that list do not reach the array.
        /// </summary>
        public List<T> AsList
        {
            get { return new List<T>(internalArray); }
        }
        /// <summary>
        /// Keys run from 0 to Count-1, and a new dictionary is built on each read.
        /// </summary>
        public Dictionary<int,T> AsDictionary
        {
            get {
           
                    Dictionary<int, T> dictionary = new Dictionary<int,T>();
                    this.EachWithIndex(delegate(T item,int index) { dictionary.Add(index, item); });
                    return dictionary;
            }
        }
        /// <summary>
        /// Array.ToString gives the type name, such as System.String[], not the items.
        /// </summary>
        public override string ToString()
        {
            return internalArray.ToString();
        }

        /// <summary>
        /// Returns default(T) for an index out of range, where the indexer throws.
        /// </summary>
        public T FetchAt(int index) {
            if (index < 0 || index >= internalArray.Length) {
               return default(T);
            }
            return internalArray[index];
        }
        public T this[int index] {
            get { return internalArray[index]; }
            set { internalArray[index] = value; }
       }

        /// <summary>
        /// An empty array gives default(T) instead of throwing.
        /// </summary>
        public T First
        {
            get
            {
                if (internalArray.Length < 1) return default(T);
                return internalArray[0];
            }
        }
        public T Last
        {
            get
            {
                if (internalArray.Length < 1) return default(T);
                return internalArray[internalArray.Length-1];
            }
        }

        #endregion
        #region Return Methods
        /// <summary>
        /// The ArrayList collects whatever the predicate adds, zero or more values per item, and
        /// ToArray(typeof(L)) turns it into an L[]. An added value that is not an L makes that
        /// conversion throw. Because the result is typed as Array, the IEnumerable constructor
        /// copies it.
        /// </summary>
        public XArray<L> InjectIntoList<L>(InjectIntoListPredicate<T> predicate)
        {
            ArrayList al = new ArrayList();
            this.Each(delegate (T item) { predicate(al,item); });
            return new XArray<L>(al.ToArray(typeof(L)));
        }
        #endregion

        #region ICollection Members

        public void CopyTo(Array array, int index)
        {
            // Copies every item into the target, starting at the given target offset.
            Array.Copy(internalArray, 0, array, index, internalArray.Length);
        }

        /// <summary>
        /// Counts null items too, as this is the array length.
        /// </summary>
        public int Count
        {
            get { return internalArray.Length; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return this; }
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            foreach (T item in internalArray)
                yield return item;
        }

        #endregion
    }
}
