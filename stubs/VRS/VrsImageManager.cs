// Stand-in for the image engine behind the image corrections. System.Drawing does the work it can
// do: rotation, flipping, colour mode, brightness and contrast, cropping, blank-page and patch-sheet
// detection. The engine's other corrections are not done here.
namespace Galtarix.VRS.UI.Common.VRSCorrections
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Processes page images with its command settings.
    /// </summary>
    public class VrsImageManager
    {
        private const int c_DarkLevel = 128;
        private const int c_WhiteLevel = 220;

        private VrsCmdSettings m_VrsCmdSettings = new VrsCmdSettings();

        /// <summary>
        /// Raised when the current page changed and its processed image must be made again.
        /// </summary>
        public event EventHandler PageChanged;

        /// <summary>
        /// The settings of the processing.
        /// </summary>
        public VrsCmdSettings VrsCmdSettings
        {
            get { return m_VrsCmdSettings; }
        }

        /// <summary>
        /// Tells the engine that the current page changed.
        /// </summary>
        public void PageUpdated()
        {
            EventHandler pageChanged = PageChanged;
            if (pageChanged != null)
            {
                pageChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The image processed with the engine's settings.
        /// </summary>
        public Bitmap Process(Image image)
        {
            return Process(image, m_VrsCmdSettings);
        }

        /// <summary>
        /// The image processed with the given settings: rotated and flipped, brightness and contrast
        /// applied, converted to the colour mode, then cropped. The given image is left as it is.
        /// </summary>
        public Bitmap Process(Image image, VrsCmdSettings settings)
        {
            Bitmap result = ToArgb(image);
            switch ((((settings.Rotation / 90) % 4) + 4) % 4)
            {
                case 1:
                    result.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    break;
                case 2:
                    result.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    break;
                case 3:
                    result.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    break;
            }
            if (settings.FlipHorizontal)
            {
                result.RotateFlip(RotateFlipType.RotateNoneFlipX);
            }
            if (settings.FlipVertical)
            {
                result.RotateFlip(RotateFlipType.RotateNoneFlipY);
            }
            if (settings.Brightness != 0 || settings.Contrast != 0 || settings.ColorMode == VrsColorMode.Gray || settings.ColorMode == VrsColorMode.BlackWhite)
            {
                AdjustPixels(result, settings);
            }
            if (settings.AutoCrop)
            {
                Rectangle content = FindContent(result);
                if (content.Width > 0 && content.Height > 0 && content.Size != result.Size)
                {
                    Bitmap cropped = result.Clone(content, PixelFormat.Format32bppArgb);
                    result.Dispose();
                    result = cropped;
                }
            }
            return result;
        }

        /// <summary>
        /// True when the share of dark pixels stays below the blank-page threshold.
        /// </summary>
        public bool IsBlankPage(Image image)
        {
            using (Bitmap bitmap = ToArgb(image))
            {
                byte[] pixels = ReadPixels(bitmap);
                long dark = 0;
                for (int i = 0; i < pixels.Length; i += 4)
                {
                    if (Luminance(pixels, i) < c_DarkLevel)
                    {
                        dark++;
                    }
                }
                long total = pixels.Length / 4;
                return dark * 1000 < (long)m_VrsCmdSettings.BlankPageThreshold * total;
            }
        }

        /// <summary>
        /// True when the image is a patch sheet: its middle row crosses at least four dark vertical
        /// bars that run through at least two thirds of the page's height. The stand-in can't tell
        /// the patch type from the bars.
        /// </summary>
        public bool IsPatchSheet(Image image)
        {
            using (Bitmap bitmap = ToArgb(image))
            {
                int width = bitmap.Width;
                int height = bitmap.Height;
                byte[] pixels = ReadPixels(bitmap);
                int bars = 0;
                bool inBar = false;
                int middle = height / 2;
                for (int x = 0; x < width; x++)
                {
                    bool dark = Luminance(pixels, (middle * width + x) * 4) < c_DarkLevel;
                    if (dark && !inBar)
                    {
                        int darkRows = 0;
                        for (int y = 0; y < height; y++)
                        {
                            if (Luminance(pixels, (y * width + x) * 4) < c_DarkLevel)
                            {
                                darkRows++;
                            }
                        }
                        if (darkRows * 3 >= height * 2)
                        {
                            bars++;
                        }
                    }
                    inBar = dark;
                }
                return bars >= 4;
            }
        }

        private static void AdjustPixels(Bitmap bitmap, VrsCmdSettings settings)
        {
            byte[] pixels = ReadPixels(bitmap);
            double contrast = (100.0 + settings.Contrast) / 100.0;
            double brightness = settings.Brightness * 255.0 / 100.0;
            for (int i = 0; i < pixels.Length; i += 4)
            {
                for (int c = 0; c < 3; c++)
                {
                    double value = (pixels[i + c] - 128.0) * contrast + 128.0 + brightness;
                    pixels[i + c] = (byte)Math.Max(0, Math.Min(255, (int)Math.Round(value)));
                }
                if (settings.ColorMode == VrsColorMode.Gray || settings.ColorMode == VrsColorMode.BlackWhite)
                {
                    int gray = Luminance(pixels, i);
                    if (settings.ColorMode == VrsColorMode.BlackWhite)
                    {
                        gray = gray < settings.Threshold ? 0 : 255;
                    }
                    pixels[i] = pixels[i + 1] = pixels[i + 2] = (byte)gray;
                }
            }
            WritePixels(bitmap, pixels);
        }

        private static Rectangle FindContent(Bitmap bitmap)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;
            byte[] pixels = ReadPixels(bitmap);
            int left = width, top = height, right = -1, bottom = -1;
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    if (Luminance(pixels, (y * width + x) * 4) < c_WhiteLevel)
                    {
                        left = Math.Min(left, x);
                        right = Math.Max(right, x);
                        top = Math.Min(top, y);
                        bottom = Math.Max(bottom, y);
                    }
                }
            }
            return right < 0 ? Rectangle.Empty : Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
        }

        private static int Luminance(byte[] pixels, int i)
        {
            // The bytes are blue, green, red, alpha.
            return (pixels[i] * 114 + pixels[i + 1] * 587 + pixels[i + 2] * 299) / 1000;
        }

        private static Bitmap ToArgb(Image image)
        {
            Bitmap bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
            if (image.HorizontalResolution > 0 && image.VerticalResolution > 0)
            {
                bitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);
            }
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                graphics.DrawImage(image, 0, 0, image.Width, image.Height);
            }
            return bitmap;
        }

        private static byte[] ReadPixels(Bitmap bitmap)
        {
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                byte[] pixels = new byte[bitmap.Width * bitmap.Height * 4];
                for (int y = 0; y < bitmap.Height; y++)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * bitmap.Width * 4, bitmap.Width * 4);
                }
                return pixels;
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }

        private static void WritePixels(Bitmap bitmap, byte[] pixels)
        {
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            try
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    Marshal.Copy(pixels, y * bitmap.Width * 4, data.Scan0 + y * data.Stride, bitmap.Width * 4);
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }
    }
}
