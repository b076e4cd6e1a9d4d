using System;
using System.Drawing;
using System.IO;

namespace JalvoRia.PDF
{
    /// <summary>
    /// PDF に埋め込む画像の元データ (画像ファイルのバイナリ、または Image)
    /// </summary>
    public class ImageBinary
    {
        private byte[] binary;
        private Type imageType;
        private Image image;
        /// <summary>
        /// The stream stays open for as long as the decoded image lives, because GDI+ images
        /// created with FromStream need their source stream.
        /// </summary>
        private MemoryStream stream;

        /// <param name="binary">画像ファイルのバイナリ</param>
        /// <param name="imageType">Image の型 (Bitmap, Metafile など)</param>
        public ImageBinary(byte[] binary, Type imageType)
        {
            // An empty array is rejected with the same exception as a null one.
            if (binary == null || binary.Length == 0)
                throw new ArgumentNullException("binary");
            // A null imageType is accepted. A non-null one must be Image or a type derived from
            // it.
            if (imageType != null && !typeof(Image).IsAssignableFrom(imageType))
                throw new ArgumentException("imageType");
            this.binary = binary;
            this.imageType = imageType;
        }

        public ImageBinary(Image image)
        {
            if (image == null)
                throw new ArgumentNullException("image");
            this.image = image;
        }

        /// <summary>
        /// バイナリから作られたかどうか
        /// </summary>
        public bool IsBinary
        {
            get { return binary != null; }
        }

        /// <summary>
        /// 画像を読み込みます。CloseImage までは同じ Image を返します。
        /// </summary>
        public Image ReadImage()
        {
            // An image is decoded only when none is held and the instance was built from bytes, so
            // repeated calls reuse one decoded Image.
            if (image == null && binary != null)
            {
                stream = new MemoryStream(binary);
                image = Image.FromStream(stream);
            }
            return image;
        }

        /// <summary>
        /// バイナリから読み込んだ画像を解放します。
        /// </summary>
        public void CloseImage()
        {
            // An instance built from an Image returns here, so an image supplied by the caller
            // stays usable and remains the caller's to dispose.
            if (binary == null) return;
            if (image != null) image.Dispose();
            image = null;
            if (stream != null) stream.Dispose();
            stream = null;
        }

        /// <summary>
        /// 読めない画像の代わりに埋め込む 1x1 の白い画像
        /// </summary>
        public static Image CreateDummyImage()
        {
            Bitmap bmp = new Bitmap(1, 1);
            bmp.SetPixel(0, 0, Color.White);
            return bmp;
        }
    }
}
