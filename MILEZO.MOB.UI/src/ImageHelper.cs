/*
 * Turns camera captures and picked images into downscaled, upright JPEG attachment files, and
 * loads bitmaps for display and thumbnails. Both handlers read the EXIF orientation and decode
 * through GetScaledBitmapFromFile: a bounds-only pass, a power-of-two subsampled decode sized by
 * CalculateInSampleSize, then a proportional rescale. They then rotate the pixels with RotateImage
 * and compress at quality 90 into attachment.TemporaryFilePath. The display path subsamples and
 * rotates but skips the rescale. RotateImage and the rescale step recycle the bitmap they replace,
 * so callers keep only the bitmap a method returns.
 */
using System.Threading.Tasks;

using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.Net;
using Android.Widget;

using MILEZO.MOB.Common;
using MILEZO.MOB.Data.Attachments;

using Orientation = Android.Media.Orientation;

namespace MILEZO.MOB.UI
{
    public static class ImageHelper
    {
        //================================================================================
        public static async Task<bool> HandleTakeImage(
            string cameraFilePath,
            Attachment attachment)
        {
            // Returns false when the camera file is missing, cannot be decoded or fails to
            // compress; the camera file is deleted only after a successful compress.
            bool result = true;

            if (!System.IO.File.Exists(cameraFilePath))
            {
                return false;
            }

            // Orientation is read from the file before decoding because the decoded Bitmap carries
            // no EXIF data; rotating the pixels afterwards makes the saved JPEG upright without
            // relying on a tag.
            Orientation orientation = GetRotation(cameraFilePath);

            Bitmap image =await GetScaledBitmapFromFile(
                cameraFilePath,
                AppConstants.MAX_IMAGE_SIZE,
                AppConstants.MAX_IMAGE_SIZE);

            if (image != null)
            {
                image = RotateImage(image, orientation);

                // File.Create overwrites any existing attachment file.
                using (System.IO.FileStream output = System.IO.File.Create(attachment.TemporaryFilePath))
                {
                    if (!await image.CompressAsync(Bitmap.CompressFormat.Jpeg, 90, output))
                    {
                        result = false;
                    }
                    else
                    {
                        System.IO.File.Delete(cameraFilePath);
                    }
                }

                // The rotated bitmap is released once its JPEG is written; it is not returned.
                image.Recycle();
                image.Dispose();
            }
            else
            {
                result = false;
            }

            return result;
        }

        //================================================================================
        public static async Task<bool> HandleSelectImage(
            Context context,
            Uri uri,
            Attachment attachment)
            {
            bool result = true;

            // The picked content is copied to a plain file first, because ExifInterface and
            // DecodeFile are given a file path here and the URI may point into a content provider
            // rather than a file.
            string tempFilePath = attachment.TemporaryFilePath + ".tmp";

            using (System.IO.Stream input = context.ContentResolver.OpenInputStream(uri))
            using (System.IO.FileStream output = System.IO.File.Create(tempFilePath))
            {
                await input.CopyToAsync(output);
            }

            // The finally block deletes the .tmp copy whether decoding succeeds, returns false or
            // throws; the picked source itself is only read.
            try
            {
                Orientation orientation = GetRotation(tempFilePath);

                Bitmap image = await GetScaledBitmapFromFile(
                    tempFilePath,
                    AppConstants.MAX_IMAGE_SIZE,
                    AppConstants.MAX_IMAGE_SIZE);

                if (image != null)
                {
                    image = RotateImage(image, orientation);

                    using (System.IO.FileStream output = System.IO.File.Create(attachment.TemporaryFilePath))
                    {
                        if (!await image.CompressAsync(Bitmap.CompressFormat.Jpeg, 90, output))
                        {
                            result = false;
                        }
                    }

                    image.Recycle();
                    image.Dispose();
                    image = null;
                }
                else
                {
                    result = false;
                }
            }
            finally
            {
                if (System.IO.File.Exists(tempFilePath))
                {
                    System.IO.File.Delete(tempFilePath);
                }
            }

            return result;
        }

        //================================================================================
        public static async Task<Bitmap> GetDisplayBitmap(
            string filePath,
            int requiredWidth,
            int requiredHeight)
        {
            if (System.IO.File.Exists(filePath))
            {
                // Unlike the handlers, the result is only subsampled by a power of two and not
                // rescaled, so it can be larger than the requested size; rotation still applies.
                ExifInterface exif = new ExifInterface(filePath);
                Orientation orientation =
                    (Orientation)exif.GetAttributeInt(ExifInterface.TagOrientation, (int)Orientation.Normal);

                Bitmap bitmap = await GetBitmapFromFile(filePath, requiredWidth, requiredHeight);
                bitmap = RotateImage(bitmap, orientation);

                return bitmap;
            }

            return null;
        }

        //================================================================================
        public static async Task<Bitmap> GetThumbnailBitmap(
            string filePath,
            int requiredWidth,
            int requiredHeight)
        {
            if (System.IO.File.Exists(filePath))
            {
                Bitmap bitmap = await GetDisplayBitmap(filePath, requiredWidth, requiredHeight);
                // ExtractThumbnail scales and center-crops the rotated bitmap to exactly
                // requiredWidth by requiredHeight.
                return ThumbnailUtils.ExtractThumbnail(bitmap, requiredWidth, requiredHeight);
            }

            return null;
        }

        //================================================================================
        static async Task<Bitmap> GetScaledBitmapFromFile(string path, int maxWidth, int maxHeight)
        {
            // Returns null when decoding fails or either limit is not positive.
            Bitmap bitmap = await GetBitmapFromFile(path, maxWidth, maxHeight);

            if (bitmap == null)
            {
                return null;
            }

            int width = 0;
            int height = 0;
            double ratio = 0;

            // Only bitmaps larger than the box are resized, by the ratio of the longer side, which
            // keeps the aspect ratio. Example with a 1024 by 1024 box: a decoded 2000 by 1500
            // bitmap gives ratio 2000 / 1024 = 1.953125 and becomes 1024 by 768.
            if (bitmap.Width > maxWidth || bitmap.Height > maxHeight)
            {
                if (bitmap.Width > bitmap.Height)
                {
                    ratio = (double)bitmap.Width / (double)maxWidth;
                }
                else
                {
                    ratio = (double)bitmap.Height / (double)maxHeight;
                }

                width = (int)((double)bitmap.Width / ratio);
                height = (int)((double)bitmap.Height / ratio);

                Bitmap scaledBitmap = Bitmap.CreateScaledBitmap(bitmap, width, height, true);
                // The unscaled bitmap is recycled, so only the returned scaled copy is valid
                // afterwards.
                bitmap.Recycle();
                bitmap.Dispose();

                bitmap = scaledBitmap;
            }

            return bitmap;
        }

        //================================================================================
        static async Task<Bitmap> GetBitmapFromFile(string path, int requiredWidth, int requiredHeight)
        {
            // A non-positive width or height skips decoding and yields null.
            if (requiredWidth > 0 && requiredHeight > 0)
            {
                BitmapFactory.Options bmOptions = new BitmapFactory.Options();
                // The first pass decodes only the header, filling OutWidth and OutHeight without
                // allocating pixels, so the sample size is known before the real decode.
                bmOptions.InJustDecodeBounds = true;

                await BitmapFactory.DecodeFileAsync(path, bmOptions);

                bmOptions.InJustDecodeBounds = false;
                bmOptions.InSampleSize = CalculateInSampleSize(bmOptions, requiredWidth, requiredHeight);
                bmOptions.InPurgeable = true;

                Bitmap bitmap = await BitmapFactory.DecodeFileAsync(path, bmOptions);

                return bitmap;
            }

            return null;
        }

        //================================================================================
        private static int CalculateInSampleSize(BitmapFactory.Options options, int requiredWidth, int requiredHeight)
        {
            // Picks the largest power of two that keeps both halved dimensions at or above the
            // request; images no larger than the request get 1. Example: 4000 by 3000 with 1024 by
            // 1024 requested has halves 2000 and 1500; at 1 both pass so it doubles to 2, at 2 the
            // height 750 fails, so 2 is returned and the image decodes at 2000 by 1500.
            int height = options.OutHeight;
            int width = options.OutWidth;
            int inSampleSize = 1;

            if (height > requiredHeight || width > requiredWidth)
            {
                int halfHeight = height / 2;
                int halfWidth = width / 2;

                while ((halfHeight / inSampleSize) >= requiredHeight &&
                    (halfWidth / inSampleSize) >= requiredWidth)
                {
                    inSampleSize *= 2;
                }
            }

            return inSampleSize;
        }

        //================================================================================
        private static Orientation GetRotation(string filePath)
        {
            using (ExifInterface exif = new ExifInterface(filePath))
            {
                // A missing orientation tag reads as Normal, which RotateImage leaves as is.
                return (Orientation)exif.GetAttributeInt(ExifInterface.TagOrientation, (int)Orientation.Normal);
            }
        }

        //================================================================================
        private static void SetRotation(string filePath, Orientation orientation)
        {
            // Writes the orientation tag into the file's EXIF and saves it in place.
            using (ExifInterface exif = new ExifInterface(filePath))
            {
                exif.SetAttribute(ExifInterface.TagOrientation, ((int)orientation).ToString());
                exif.SaveAttributes();
            }
        }

        //================================================================================
        private static Bitmap RotateImage(Bitmap source, Orientation currentOrientation)
        {
            Bitmap bitmap = null;
            // Only the three pure rotations are applied; Normal, undefined and mirrored
            // orientations return the source bitmap itself, not recycled.
            switch (currentOrientation)
            {
                case Orientation.Rotate90:
                    {
                        bitmap = RotateImage(source, 90);
                        break;
                    }
                case Orientation.Rotate180:
                    {
                        bitmap = RotateImage(source, 180);
                        break;
                    }
                case Orientation.Rotate270:
                    {
                        bitmap = RotateImage(source, 270);
                        break;
                    }
                default:
                    {
                        bitmap = source;
                        break;
                    }
            }

            return bitmap;
        }

        //================================================================================
        private static Bitmap RotateImage(Bitmap source, float angle)
        {
            Bitmap bitmap;

            // CreateBitmap with the rotation matrix swaps width and height for 90 and 270 degrees;
            // filtering is on.
            Matrix matrix = new Matrix();
            matrix.PostRotate(angle);
            bitmap = Bitmap.CreateBitmap(source, 0, 0, source.Width, source.Height, matrix, true);

            // The source is recycled here, so callers replace their reference with the returned
            // bitmap, as the handlers do.
            source.Recycle();
            source.Dispose();

            return bitmap;
        }

        //================================================================================
        public static void RecycleBitmap(ImageView imageView)
        {
            // Releases the bitmap behind a BitmapDrawable, then clears the view so it no longer
            // draws the recycled bitmap; other drawable types are only cleared.
            if (imageView.Drawable is BitmapDrawable bitmapDrawable)
            {
                if (bitmapDrawable.Bitmap != null)
                {
                    bitmapDrawable.Bitmap.Recycle();
                    bitmapDrawable.Bitmap.Dispose();
                }
            }

            imageView.SetImageBitmap(null);
            imageView.SetImageDrawable(null);
        }
    }
}
