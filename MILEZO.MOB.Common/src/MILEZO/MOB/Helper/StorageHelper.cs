/*
 * Resolves and creates the folders used for camera pictures, images, PDFs and sent attachments,
 * and writes byte arrays to files. Folder paths come from the IInputOutputHelper, except the send
 * folder and the gravatar file, which are under the user's documents folder. The storing methods
 * catch every exception, log it and return null or false instead of throwing.
 */
using MILEZO.MOB.Common;
using MOB.Common;
using MOB.Common.Util;
using System;
using System.IO;
using System.Threading;

namespace MILEZO.MOB.Helper
{
    public static class StorageHelper
    {
        public static string GetCameraFolderPath(IInputOutputHelper ioHelper, CancellationToken cancellationToken)
        {
            // Each folder getter joins a base folder with a fixed name from AppConstants and
            // creates it before returning, so callers can write into the path at once.
            string result = Path.Combine(ioHelper.PublicCameraFolder, AppConstants.CAMERA_FOLDER_NAME);
            ioHelper.MakeDirectory(result);
            return result;
        }

        public static string GetImagesFolderPath(IInputOutputHelper ioHelper, CancellationToken cancellationToken)
        {
            string result = Path.Combine(ioHelper.PublicPictureFolder, AppConstants.IMAGES_FOLDER_NAME);
            ioHelper.MakeDirectory(result);
            return result;
        }

        public static string GetSendFolderPath(IInputOutputHelper ioHelper, CancellationToken cancellationToken)
        {
            string result = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), AppConstants.ATTACHMENT_SEND_FOLDER_NAME);
            ioHelper.MakeDirectory(result);
            return result;
        }

        public static string GetPdfFolderPath(IInputOutputHelper ioHelper, CancellationToken cancellationToken)
        {
            string result = Path.Combine(ioHelper.PublicPdfFolder, AppConstants.PDF_FOLDER_NAME);
            ioHelper.MakeDirectory(result);
            return result;
        }

        public static bool PrepareAttachmentStorage(this IInputOutputHelper ioHelper)
        {
            try
            {
                bool isDirectoryCreated1 = ioHelper.MakeDirectory(ioHelper.PublicCameraFolder);
                bool isDirectoryCreated2 = ioHelper.MakeDirectory(ioHelper.PublicPictureFolder);
                bool isDirectoryCreated3 = ioHelper.MakeDirectory(ioHelper.PublicPdfFolder);
                // Creates the four base folders, not the named subfolders returned by the getters
                // above. Each result is stored before they are combined, so every folder is
                // attempted even when an earlier one returns false.
                bool isDirectoryCreated4 = ioHelper.MakeDirectory(ioHelper.SendPictureFolder);

                return isDirectoryCreated1 && isDirectoryCreated2 && isDirectoryCreated3 && isDirectoryCreated4;
            }
            catch (Exception e)
            {
                System.Diagnostics.Debugger.Break();
                D.LogD("Error on attachment storage. Exception: {0}", e.Message);
                return false;
            }
        }

        public static string StoreGravatarImage(byte[] image)
        {
            try
            {
                string folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "gravatar");
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                // The file name is fixed, and File.Create truncates an existing file, so each call
                // replaces the previous picture.
                string filePath = Path.Combine(folderPath, "profile.png");
                // A null image removes the stored picture and returns null, the same value that a
                // failure returns.
                if (image == null)
                {
                    File.Delete(filePath);
                    return null;
                }

                using (Stream stream = File.Create(filePath))
                {
                    stream.Write(image, 0, image.Length);
                }

                return filePath;
            }
            catch (Exception e)
            {
                System.Diagnostics.Debugger.Break();
                D.LogD("Error on store gravatar image. Exception: {0}", e.Message);
                return null;
            }
        }

        public static string StorePdf(IInputOutputHelper ioHelper, byte[] pdf, string fileName)
        {
            try
            {
                // Writes directly into PublicPdfFolder, not the PDF_FOLDER_NAME subfolder that
                // GetPdfFolderPath returns; a file with the same name is overwritten.
                string folderPath = ioHelper.PublicPdfFolder;
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                string filePath = Path.Combine(folderPath, fileName);
                using (Stream stream = File.Create(filePath))
                {
                    stream.Write(pdf, 0, pdf.Length);
                }

                return Path.GetFullPath(filePath);
            }
            catch (Exception e)
            {
                System.Diagnostics.Debugger.Break();
                D.LogD("Error on store pdf. Exception: {0}", e.Message);
                return null;
            }
        }

        public static string ConcatePath(IInputOutputHelper ioHelper, string folder, string filename)
        {
            // Joins with no checks: folder "docs" and file "a.pdf" with '/' give "docs/a.pdf", and
            // a folder already ending in a separator gets a second one.
            return $"{folder}{ioHelper.DirectorySeparatorChar}{filename}";
        }

        public static string GetRandomAttachmentName()
        {
            // The name is "IMG_" plus the local date and time to the second, so two calls within
            // the same second return the same name.
            return $"{("IMG_" + DateTime.Now.ToString("yyyyMMdd_HHmmss"))}";
        }
    }
}
