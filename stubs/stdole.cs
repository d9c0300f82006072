// Stand-in for the OLE automation type library (stdole): the picture interface that the
// PicShowX3 declarations pass pictures through. Here a picture is a managed Image.
namespace stdole
{
    public interface IPictureDisp
    {
        System.Drawing.Image Image { get; }
    }

    /// <summary>
    /// A picture object holding a managed Image.
    /// </summary>
    public class StdPicture : IPictureDisp
    {
        public StdPicture(System.Drawing.Image image) { Image = image; }
        public System.Drawing.Image Image { get; private set; }
    }
}
