/*
 * Wraps clipboard contents as typed items that can give a one-line text and be compared.
 * FromDataObject inspects a Windows Forms data object and builds a bitmap, file-list, HTML or text
 * item, each keeping its raw data and a format name in the ClipboardItem base. Kinds that hold
 * text also expose StringValue through ITextualClipboardItem, and ClipboardItemEventArgs carries a
 * built item to handlers. Equality is by content, and every kind returns the same hash code.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.IO;
using System.Web;
using System.Collections;
namespace Clipboard.NET.WinHandlers
{
         
    public class ClipboardItemEventArgs
    {
		private IClipboardItem clipboardItem;
		/// <summary>
		/// Leaves ClipboardItem null; only the other constructor sets it, and there is no setter.
		/// </summary>
		public ClipboardItemEventArgs(){}
		
		public ClipboardItemEventArgs(IClipboardItem clipboardItem):this()
		{
			this.clipboardItem = clipboardItem;
		}
		public IClipboardItem ClipboardItem
		{
			get { return clipboardItem; }
		}
    }
    public abstract class ClipboardItem : IClipboardItem
    {
        protected Object data;
        protected string format;

        public ClipboardItem(string format,Object data) 
        {
            this.data = data;
            this.format = format;
        }

        /// <summary>
        /// Returns null for a null data object, or when no handled format is present. The checks
        /// after the bitmap one form a single chain in the order file drop, HTML, Unicode text,
        /// plain text. Any match there replaces a bitmap item built first, so a bitmap comes back
        /// only when none of those formats is present. For example, data holding both HTML and
        /// Unicode text gives an HtmlClipboardItem.
        /// </summary>
        public static IClipboardItem FromDataObject(IDataObject data)
        {
            IClipboardItem item=null;
            if (data == null) return null;
            if (data.GetDataPresent(DataFormats.Bitmap)) 
            {
                item = new BitmapClipboardItem(data.GetData(DataFormats.Bitmap));
            }
            if (data.GetDataPresent(DataFormats.FileDrop))
            {
                item = new FileClipboardItem(data.GetData(DataFormats.FileDrop));
            }
            else if (data.GetDataPresent(DataFormats.Html))
            {
                item = new HtmlClipboardItem(data.GetData(DataFormats.Html));
            }
            else if (data.GetDataPresent(DataFormats.UnicodeText))
            {
                item = new TextClipboardItem(data.GetData(DataFormats.UnicodeText));
            }
            else if (data.GetDataPresent(DataFormats.Text))
            {
                item = new TextClipboardItem(data.GetData(DataFormats.Text));
            }
            return item;
        }
        #region IClipboardItem Members

        public object RawData
        {
            get { return data; }
            set { data = value; }
        }

        public string Format
        {
            get { return format; }
            set { format = value; }
        }
        /// <summary>
        /// Converts RawData to a string, which is empty when RawData is null, then flattens its
        /// line breaks with PrepareText.
        /// </summary>
        public virtual string GetDisplayText()
        {
            return PrepareText(Convert.ToString(RawData));
        }
        #endregion
        /// <summary>
        /// Replaces only whole Environment.NewLine sequences with one space, so "a" + NewLine + "b"
        /// becomes "a b"; a null text throws.
        /// </summary>
        public static string PrepareText(string text) 
        {
            return text.Replace(System.Environment.NewLine," ");
        }
    }

    public interface ITextualClipboardItem 
    {
        string StringValue { get; }
    }
    public class TextClipboardItem : ClipboardItem,ITextualClipboardItem
    {
        /// <summary>
        /// Records DataFormats.Text as the format even when FromDataObject read the data as Unicode
        /// text.
        /// </summary>
        public TextClipboardItem(object data)
            : base(DataFormats.Text, data)
        {
        }

        #region ITextualClipboardItem Members

        public string StringValue
        {
            get { return Convert.ToString(RawData); }
        }

        #endregion
        #region Overrides

        /// <summary>
        /// Uses a case-sensitive String.Compare, and an item of any other type, even an
        /// HtmlClipboardItem with the same text, is never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is TextClipboardItem)) {
                return false;
            }
            return String.Compare(StringValue, ((TextClipboardItem)obj).StringValue) == 0;
        }
        public override int GetHashCode()
        {
            
            // A constant gives equal items equal hash codes, because Equals compares content that
            // this method does not read.
            return 1;
        }
        #endregion
    }
    public class HtmlClipboardItem : ClipboardItem,ITextualClipboardItem
    {
        public HtmlClipboardItem(object data) 
            : base(DataFormats.Html, data)
        {
        }

        #region ITextualClipboardItem Members

        /// <summary>
        /// When both markers are found, returns the text between them; otherwise returns the whole
        /// HTML. For "x&lt;!--StartFragment--&gt;Hi&lt;!--EndFragment--&gt;", start is 1, end is 23
        /// and length is 22. The substring then begins at 1+20=21 and takes 22-20=2 characters,
        /// giving "Hi".
        /// </summary>
        public string StringValue
        {
            get
            {
                int startFragIndex=HtmlValue.IndexOf("<!--StartFragment-->");
                int endFragIndex=HtmlValue.IndexOf("<!--EndFragment-->");
                // The fragment lies between the two markers, both left out.
                int length=endFragIndex-startFragIndex;
                string fragment=HtmlValue;
                if (startFragIndex >= 0 && endFragIndex >= 0)
                {
                    fragment=HtmlValue.Substring(startFragIndex + "<!--StartFragment-->".Length, length - "<!--StartFragment-->".Length);
                }
                // WebUtility decodes as HttpUtility does; under Mono, HttpUtility loads System.Web's
                // configuration, which then hides the program's own configuration sections.
                return System.Net.WebUtility.HtmlDecode(fragment);
            }
        }
        #endregion
        public string HtmlValue {
            get { return Convert.ToString(RawData);}
        }
        #region Overrides
        /// <summary>
        /// Returns the decoded fragment as it is; unlike the base method, it does not flatten line
        /// breaks.
        /// </summary>
        public override string GetDisplayText()
        {
            return StringValue;
        }

        /// <summary>
        /// Compares the decoded fragments, so two HTML payloads with different headers but the same
        /// fragment are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is HtmlClipboardItem)) {
                return false;
            }
            return String.Compare(StringValue, ((HtmlClipboardItem)obj).StringValue) == 0;
        }
        public override int GetHashCode()
        {
            return 1;
        }

        #endregion
    }
    public class FileClipboardItem : ClipboardItem,ITextualClipboardItem
    {
        private static InjectIntoListPredicate<string> get_filename_from_path =
            delegate(ArrayList list, string item) 
            {
                // Keeps the text after the last directory separator; a path with none is returned
                // whole because LastIndexOf gives -1 and +1 makes 0.
                list.Add(item.Substring(item.LastIndexOf(Path.DirectorySeparatorChar)+1)); 
            };
        public FileClipboardItem(object data)
            : base(DataFormats.FileDrop, data)
        {
        }

        /// <summary>
        /// Casts RawData to a string array and wraps that same array in a new XArray on every read;
        /// any other RawData type makes the cast throw.
        /// </summary>
        public XArray<string> FilePaths
        {
            get { return new XArray<string>((string[])RawData); }
        }
        /// <summary>
        /// Maps each path to its last segment, so C:\docs\a.txt becomes a.txt.
        /// </summary>
        public XArray<string> Filenames
        {
            get { return FilePaths.InjectIntoList<string>(get_filename_from_path); }
        }
        public byte[] GetFileData(int index) 
        {
            return File.ReadAllBytes(FilePaths[index]);
        }

        #region ITextualClipboardItem Members
        #region Overrides
        /// <summary>
        /// Wraps each file name in quotes, follows it with a space, then trims the final space:
        /// a.txt and b.png give "a.txt" "b.png".
        /// </summary>
        public override string GetDisplayText()
        {
            StringBuilder sb = new StringBuilder();
             this.Filenames.Each(delegate(string name) { sb.AppendFormat("\"{0}\" ", name); });
            return sb.ToString().TrimEnd(new char[] { ' ' });
        }

        public override bool Equals(object obj)
        {
            if (!(obj is FileClipboardItem)) {
                return false;
            }
            // Checks that both hold as many paths and every path here appears in the other item
            // ignoring case.
            if (this.FilePaths.Count != ((FileClipboardItem)obj).FilePaths.Count) return false;
            // found is set when any path in the other item matches, and one unmatched path clears
            // allFound; both loops run to their end.
            bool allFound = true;
            this.FilePaths.Each(

                delegate(string filepath)
                {
                    bool found = false;
                    ((FileClipboardItem)obj).FilePaths.Each(
                        delegate(string innerFilepath)
                        {
                            if (String.Compare(innerFilepath, filepath, true) == 0)
                            {
                                found = true;
                            }
                        }
                    );
                    if (!found) allFound = false;
                }
            );
            return allFound;
        }
        public override int GetHashCode()
        {
            return 1;
        }

        #endregion

        public string StringValue
        {
            get { return GetDisplayText(); }
        }
        #endregion
    }
    public class BitmapClipboardItem : ClipboardItem
    {
        public BitmapClipboardItem(object data)
            : base(DataFormats.Bitmap, data)
        {
        }
        public Bitmap ImageData
        {
            get { return (Bitmap)RawData; }
        }
        #region Overrides
        public override string GetDisplayText()
        {
            // For a Bitmap these are pixel sizes, so a 640 by 480 image shows "[Bitmap]
            // Size:640x480".
            SizeF dimensions = ImageData.PhysicalDimension;
            return String.Format("[Bitmap] Size:{0}x{1}",
                dimensions.Width,
                dimensions.Height);
        }
        public override bool Equals(object obj)
        {
            return obj is BitmapClipboardItem && ImageData.Equals(((BitmapClipboardItem)obj).ImageData);
        }
        public override int GetHashCode()
        {
            return 1;
        }
        #endregion
    }
}
