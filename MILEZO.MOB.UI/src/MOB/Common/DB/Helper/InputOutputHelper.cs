/*
 * Wraps file-system work behind IInputOutputHelper. Folder paths are stored once by Initialize,
 * and the library and database paths come from PathHelper. The methods that change the disk catch
 * exceptions and return false instead of throwing. The delete methods report whether the target is
 * gone afterwards, not whether something was removed. IsImageFile judges a file by its first
 * bytes, not by its name.
 */
using System;
using System.IO;
using MOB.Common.Util;

namespace MOB.Common.DB.Helper
{
    /// <summary>
    /// File and folder work on the device's storage. The folders are set once by
    /// <see cref="Initialize"/>, right after the helper is created.
    /// </summary>
    public class InputOutputHelper : IInputOutputHelper
    {
        /// <summary>
        /// Set only through Initialize, and null until it is called.
        /// </summary>
        public string PublicCameraFolder { get; private set; }

        public string PublicPictureFolder { get; private set; }

        public string SendPictureFolder { get; private set; }

        public string PublicPdfFolder { get; private set; }

        public string DemoParentFolder { get; private set; }

        public char DirectorySeparatorChar => Path.DirectorySeparatorChar;

        /// <summary>
        /// Stores the five folders as given, without checking or creating them.
        /// </summary>
        public void Initialize(string publicCameraFolder, string publicPictureFolder, string sendPictureFolder, string pdfFolder, string demoParentFolder)
        {
            PublicCameraFolder = publicCameraFolder;
            PublicPictureFolder = publicPictureFolder;
            SendPictureFolder = sendPictureFolder;
            PublicPdfFolder = pdfFolder;
            DemoParentFolder = demoParentFolder;
        }

        public string GetLibraryPath()
        {
            return PathHelper.GetLibraryPath();
        }

        public string GetDatabasePath()
        {
            return PathHelper.GetDatabasePath();
        }

        public string ReadJson(string path)
        {
            return File.ReadAllText(path);
        }

        public bool MakeDirectory(string filePath)
        {
            try
            {
                Directory.CreateDirectory(filePath);
                // CreateDirectory does not fail on an existing folder, so this is also true when
                // the folder was already there.
                return Directory.Exists(filePath);
            }
            catch (Exception ex)
            {
                D.LogW(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The destination's folder is made first; a failed copy returns false instead of throwing.
        /// </summary>
        public bool CopyFile(string source, string destination, bool overwrite = true)
        {
            try
            {
                // GetDirectoryName gives an empty string for a bare file name such as "a.jpg", and
                // then no folder is created before copying.
                string folder = Path.GetDirectoryName(destination);
                if (!string.IsNullOrEmpty(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                File.Copy(source, destination, overwrite);
                return true;
            }
            catch (Exception ex)
            {
                D.LogW(ex.Message);
                return false;
            }
        }

        public bool DirectoryExist(string directory)
        {
            return Directory.Exists(directory);
        }

        /// <summary>
        /// Deletes the folder with everything in it; true when it no longer exists.
        /// </summary>
        public bool DeleteDirectory(string filePath)
        {
            try
            {
                if (Directory.Exists(filePath))
                {
                    // Deletes recursively, files and subfolders included, and a folder that does
                    // not exist yields true.
                    Directory.Delete(filePath, true);
                }
                return !Directory.Exists(filePath);
            }
            catch (Exception ex)
            {
                D.LogW(ex.Message);
                return false;
            }
        }

        public bool FileExist(string filePath)
        {
            return File.Exists(filePath);
        }

        /// <summary>
        /// True when the file no longer exists.
        /// </summary>
        public bool DeleteFile(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                // A file that did not exist also yields true, since only the state after the call
                // is checked.
                return !File.Exists(filePath);
            }
            catch (Exception ex)
            {
                D.LogW(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Tells an image by its first bytes (JPEG, PNG, GIF, BMP or WebP).
        /// </summary>
        public bool IsImageFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return false;
            }
            // Up to 12 bytes are read, and each check requires enough of them; a 2-byte file
            // holding "BM" still counts as a BMP.
            byte[] header = new byte[12];
            int read;
            using (var stream = File.OpenRead(filePath))
            {
                read = stream.Read(header, 0, header.Length);
            }
            if (read >= 3 && header[0] == 0xFF && header[1] == 0xD8 && header[2] == 0xFF)
            {
                return true;
            }
            if (read >= 8 && header[0] == 0x89 && header[1] == 0x50 && header[2] == 0x4E && header[3] == 0x47)
            {
                return true;
            }
            if (read >= 6 && header[0] == 'G' && header[1] == 'I' && header[2] == 'F' && header[3] == '8')
            {
                return true;
            }
            if (read >= 2 && header[0] == 'B' && header[1] == 'M')
            {
                return true;
            }
            // WebP needs all 12 bytes: the RIFF tag at the start and WEBP at offset 8.
            return read >= 12 && header[0] == 'R' && header[1] == 'I' && header[2] == 'F' && header[3] == 'F'
                && header[8] == 'W' && header[9] == 'E' && header[10] == 'B' && header[11] == 'P';
        }
    }
}
