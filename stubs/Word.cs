// Stand-in for Microsoft Word automation (Microsoft.Office.Interop.Word), as DoctoRtf drives it:
// open a document and save it in RTF format. A file that is RTF already is kept as it is; any
// other file is taken as plain text and written out as RTF.
namespace Microsoft.Office.Interop.Word
{
    using System.IO;
    using System.Text;

    public enum WdSaveFormat { wdFormatRTF = 6 }

    public enum WdSaveOptions { wdDoNotSaveChanges = 0 }

    /// <summary>Word itself.</summary>
    public class Application
    {
        public Documents Documents { get; } = new Documents();

        /// <summary>
        /// Quit does nothing here and ignores its arguments, whereas Word ends its process.
        /// </summary>
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { }
    }

    public class Documents
    {
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
            ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            return new Document(File.ReadAllBytes(FileName.ToString()));
        }
    }

    /// <summary>An open document: the file's bytes.</summary>
    public class Document
    {
        byte[] content;

        internal Document(byte[] content) { this.content = content; }

        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
            ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding,
            ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks)
        {
            // Any format other than RTF throws here, while Word writes many formats.
            if ((WdSaveFormat)FileFormat != WdSaveFormat.wdFormatRTF) throw new IOException("Only RTF is written.");
            if (System.Text.Encoding.ASCII.GetString(content, 0, System.Math.Min(5, content.Length)) == @"{\rtf")
            {
                File.WriteAllBytes(FileName.ToString(), content);
                return;
            }
            string text = new StreamReader(new MemoryStream(content), System.Text.Encoding.Default, true).ReadToEnd();
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\ansicpg936\deff0{\fonttbl{\f0\fnil\fcharset134 \'cb\'ce\'cc\'e5;}}\pard\f0\fs24 ");
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}') rtf.Append('\\').Append(c);
                else if (c == '\n') rtf.Append("\\par\r\n");
                else if (c == '\t') rtf.Append("\\tab ");
                else if (c > 127) rtf.Append("\\u").Append((short)c).Append('?');
                else if (c != '\r') rtf.Append(c);
            }
            File.WriteAllText(FileName.ToString(), rtf.Append("}").ToString(), System.Text.Encoding.ASCII);
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            content = null;
        }
    }
}
