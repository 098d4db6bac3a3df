/*
 * Wraps a string and adds word, comparison, case and conversion helpers. Each constructor turns
 * its input into the single stored string: by ToString, by decoding bytes with a given encoding,
 * or by joining an array. The parameterless constructor leaves the string null. On null, Words,
 * the word-index searches and the case helpers throw, while the comparisons and ToInt32 do not.
 */
using System;
using System.Text;
namespace Clipboard.NET.WinHandlers
{
    /// <summary>
    /// String wrapper with additional Properties &
    /// utility functions.
    /// </summary>
    public class XString
    {
        string stringValue;
        public XString() {}
        /// <summary>
        /// A null initialValue throws, because ToString is called on it.
        /// </summary>
        public XString(object initialValue) {
            stringValue= initialValue.ToString();
        }
        public XString(StringBuilder initialValue) {
            stringValue= initialValue.ToString();
        }
        public XString(byte[] data, Encoding enc) {
            stringValue = enc.GetString(data);
        }
        public XString(string[] initialValue, string joinString) {
            this.stringValue = String.Join(joinString, initialValue);
        }

        #region Derived props & methods

        /// <summary>
        /// Sorts a copy of Words with the default comparer, so "b a c" gives a, b, c. A null or
        /// empty value gives an empty array.
        /// </summary>
        public string[] SortWordsInArray
        {
            get
            {
                if (IsNullOrEmpty) return new string[0];

                string[] words = new string[Words.Length];
                Array.Copy(Words, words, Words.Length);
                Array.Sort(words);
                return words;
            }
        }
        
        public string SortedWords {
            get { return String.Join(" ",SortWordsInArray); }
        }

        /// <summary>
        /// Splits on spaces and line feeds only and keeps empty entries: "a  b" yields "a", "",
        /// "b", and "a\r\nb" yields "a\r" and "b".
        /// </summary>
        public string[] Words
        {
            get { return stringValue.Split(new char[] {' ', '\n'}); }
        }

        /// <summary>
        /// Accepts only Boolean.TrueString, compared ignoring case, so "true" gives true and "yes"
        /// gives false.
        /// </summary>
        public bool ToBoolean() 
        {
            return ToBoolean(new string[] { Boolean.TrueString });
        }
       public bool ToBoolean(string[] possibleTrueValues) 
       {
          return IsInArray(possibleTrueValues,false);
       }
       public Int32? ToInt32() {
           Int32 number;
           if (Int32.TryParse(stringValue, out number)) return number;
           return null;
       }
       /// <summary>
       /// When isCaseSensative is false, case is ignored, because its negation is passed as
       /// String.Compare's ignoreCase flag.
       /// </summary>
       public bool IsInArray(string[] possibleValues,bool isCaseSensative)
       {
           bool isInArray = false;
           foreach (string possibleValue in possibleValues)
           {
               if (String.Compare(stringValue, possibleValue, !isCaseSensative) == 0)
               {
                   isInArray = true;
                   break;
               }
           }
           return isInArray;
       }
       public int? IndexOfWord(string wordToFind, bool ignoreCase)
       {
           return IndexOfWord(wordToFind,new char[]{' '},ignoreCase);
       }
       /// <summary>
       /// The index counts split pieces, empty ones included: in "a  b", "b" is at 2. Returns null
       /// when no piece matches; the callback still runs over every piece.
       /// </summary>
       public int? IndexOfWord(string wordToFind, char[] seperators, bool ignoreCase)
       {
           int? foundIndex = null;
           new XArray<string>(stringValue.Split(seperators)).EachWithIndex( 
                delegate (string word, int index) {
                     if (foundIndex == null && String.Compare(word, wordToFind, ignoreCase)==0) {
                        foundIndex = index;
                     }
                }
            );
           return foundIndex;
       }
       public int? LastIndexOfWord(string wordToFind, bool ignoreCase)
       {
           return LastIndexOfWord(wordToFind, new char[] { ' ' }, ignoreCase);
       }
       /// <summary>
       /// Walks backwards, so the first match found is the last occurrence: "x y x" gives 2.
       /// </summary>
       public int? LastIndexOfWord(string wordToFind, char[] seperators, bool ignoreCase)
       {
           int? foundIndex = null;
           new XArray<string>(stringValue.Split(seperators)).EachWithIndexReversed(
                delegate(string word, int index)
                {
                    if (foundIndex == null && String.Compare(word, wordToFind, ignoreCase) == 0)
                    {
                        foundIndex = index;
                    }
                }
            );
           return foundIndex;
       }
       /// <summary>
       /// Converts To Bool with default to true values
       /// 
       /// </summary>
        public bool to_b
        {
            get { return ToBoolean(); }
        }
        public string to_u {
            get { return stringValue.ToUpper(); }
        }
        public string to_l
        {
            get { return stringValue.ToLower(); }
        }
        public bool IsNull {
            get { return stringValue == null; }
        }
        public bool IsNullOrEmpty
        {
            get { return String.IsNullOrEmpty(stringValue); }
        }
        /// <summary>
        /// True only for an empty string, because null compares as less than empty.
        /// </summary>
        public bool IsEmpty {
            get { return String.Compare(stringValue,String.Empty)==0; }
        }    
        public bool IsCaps
        {
           // Compares with case, so this is true only when the value has no lower-case letter; the
           // same holds the other way for IsLowerCase.
           get { return CompareTo(stringValue.ToUpper(), false) == 0; }
        }
        public bool IsLowerCase
        {
           get { return CompareTo(stringValue.ToLower(), false) == 0; }
        }
        /// <summary>
        /// CompareTo
        /// </summary>
        /// <param name="otherString"></param>
        /// <param name="ignoreCase"></param>
        /// <returns>
        ///     zero if this.stringValue equals otherString
        /// </returns>
        public int CompareTo(object otherString,bool ignoreCase) {
            
            // Negative, zero or positive as this value sorts before, equal to or after
            // otherString's text; a null otherString throws.
            return String.Compare(stringValue, otherString.ToString(), ignoreCase);
        }

        #endregion
        public string StringValue { 
            get { return stringValue; } 
            set { stringValue = value; } 
        }
        /// <summary>
        /// ToString 
        /// </summary>
        /// <returns>
        ///     the string value stored in the object
        /// </returns>
        public override string ToString()
        {
            return stringValue;
        }
    }
}
