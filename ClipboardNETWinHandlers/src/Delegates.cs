using System.Collections;
using System.Windows.Forms;
namespace Clipboard.NET.WinHandlers
{
    #region Typedefs & Enums
    /// <summary>
    /// Handler for the raw change notice; the event args carry the clipboard data object and the
    /// window handle.
    /// </summary>
    public delegate void ClipboardChangedEventHanlder(object sender, ClipboardEventArgs e);
    public delegate IClipboardItem ClipboardItemEventHanlder(object sender, ClipboardItemEventArgs e);
    /// <summary>
    /// Predicates for XArray's looping methods
    /// </summary>
    
    /// <typeparam name="T"></typeparam>
    /// <param name="obj"></param>
    public delegate void EachPredicate<T>(T obj);
    /// <summary>
    /// Predicates for XArray's looping methods
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="obj"></param>
    /// <param name="index"></param>
    public delegate void EachWithIndexPredicate<T>(T obj, int index);
    public delegate bool FindPredicate<T>(T obj);
    /// <summary>
    /// Lets one source item add zero or more values to the shared list being built.
    /// </summary>
    public delegate void InjectIntoListPredicate<T>(ArrayList list,T item);
    /// <summary>
    /// Condition to be used with the iteration methods
    /// </summary>
    public enum IterationCondition
        {
            /// <summary>
            /// Default passes every item, nulls included.
            /// </summary>
            Default,
            IgnoreNullItems,
            /// <summary>
            /// Skips nulls and items whose ToString() is empty.
            /// </summary>
            IgnoreNullOrEmptyItems
    }
    #endregion
}
