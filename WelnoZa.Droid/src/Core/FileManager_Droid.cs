/*
 * Saves video bytes as files in a public external-storage folder, finds them again by order id,
 * shares them through a content-URI chooser and deletes them by path. SaveVideo and
 * OrderVideoExist each build the name from _file_prefix, the order id and ".mp4", so the two must
 * change together. SaveVideoToGallery writes the bytes and then asks the media scanner to index
 * the file. Most public methods turn exceptions into false or an empty string instead of throwing.
 */
using System;
using Android.Media;
using WelnoZa.Droid.Core;
using WelnoZa.Infrastructure.Interfaces;
using Android.OS;
using Android.Content;
using Android.Widget;
using Android.Support.V7.App;
using Xamarin.Forms;
using Android.App;
using WelnoZa;
using Android.Net;
using Java.IO;
using Android.Support.V4.Content;

[assembly: Xamarin.Forms.Dependency(typeof(WelnoZa.Droid.Core.FileManager_Droid))]
namespace WelnoZa.Droid.Core
{
    /// <summary>
    /// Stores order videos as WelnoZa-Video-{orderId}.mp4 in the public "WelnoZa" directory,
    /// and finds, shares and deletes them.
    /// </summary>
    public class FileManager_Droid : IFileManager
    {
        MediaScannerConnection mConnection;
        const string _file_prefix = "WelnoZa-Video-";

        /// <summary>
        /// Returns true only if SaveVideoToGallery finishes without throwing; an existing file with
        /// the same name is overwritten, because FileOutputStream truncates it.
        /// </summary>
        public bool SaveVideo(byte[] videoData, int orderId)
        {
            try
            {   

                // For example, order 42 becomes WelnoZa-Video-42.mp4. OrderVideoExist must
                // build the same name.
                SaveVideoToGallery(_file_prefix + orderId.ToString(), videoData);
                return true;
            }
            catch (Exception exc)
            {
                return false;
            }
        }

        /// <summary>
        /// Static and throwing: unlike the instance methods, this one reports failure by exception,
        /// which SaveVideo turns into false.
        /// </summary>
        public static void SaveVideoToGallery(string fileName, byte[] videoData)
        { 
            try
            {
                Java.IO.File sd_main = Android.OS.Environment.GetExternalStoragePublicDirectory("WelnoZa");
                Java.IO.File file = new Java.IO.File(sd_main, fileName + ".mp4");

                // Mkdirs returns false when the directory already exists as well as when creation
                // fails; if the folder is still missing, FileOutputStream throws and the outer
                // catch handles it.
                bool success = sd_main.Mkdirs();
                if (!success)
                {
                    sd_main.Mkdir();
                }

                Java.IO.InputStream inputStream = new Java.IO.ByteArrayInputStream(videoData);
                Java.IO.OutputStream outputStream = new Java.IO.FileOutputStream(file);

                int bytesRead = 0;
                byte[] buffer = new byte[1024];
                try
                {
                    // Read returns -1 once the whole array has been consumed, so the bytes are
                    // copied in blocks of up to 1024.
                    while ( (bytesRead = inputStream.Read(buffer)) != -1 )
                    {
                        outputStream.Write(buffer, 0, bytesRead);
                    }
                }
                finally
                {
                    // Closed even when a write fails midway.
                    inputStream.Close();
                    outputStream.Close();
                }

                // A failed scan is ignored, so the file stays saved even if it is not indexed;
                // null callbacks mean there is no notice when the scan completes.
                try
                {
                    MediaScannerConnection.ScanFile(Android.App.Application.Context, new string[] { file.Path }, null, null);
                }
                catch (Exception exc)
                {
                    
                }
            }
            catch (Exception exc)
            {
                // The new Exception does not carry the original one as its inner exception.
                throw new Exception("opps");
            }
        }

        /// <summary>
        /// Returns the full path if the file exists; an empty string means either that it was not
        /// found or that the lookup threw.
        /// </summary>
        public string OrderVideoExist(int orderId)
        {
            try
            {
                
                string path = string.Empty;


                Java.IO.File sd_main = Android.OS.Environment.GetExternalStoragePublicDirectory("WelnoZa");
                Java.IO.File file = new Java.IO.File(sd_main, _file_prefix + orderId.ToString() + ".mp4");

                if (file.Exists())
                {
                    path = file.Path;
                }

                return path;
            }
            catch (Exception exc)
            {
                return string.Empty;
            }
        }

        public void ShareOrderVideo(string videoPath)
        {
           
                // If Forms.Context is not a MainActivity, activity is null and the calls below
                // throw, since this method catches nothing.
                var activity = Xamarin.Forms.Forms.Context as MainActivity;

                Intent share = new Intent(Android.Content.Intent.ActionSend);
                share.SetType("video/*");
                // The manifest's FileProvider serves the file by the external-path of
                // Resources/xml/file_paths.xml, and the receiving app may read it.
                var videoAndroidUri = FileProvider.GetUriForFile(activity, activity.PackageName + ".fileprovider", new Java.IO.File(videoPath));
                share.PutExtra(Android.Content.Intent.ExtraStream, videoAndroidUri);
                // Without this read grant, the receiving app cannot open the content URI.
                share.AddFlags(ActivityFlags.GrantReadUriPermission);


                Intent chooser = Android.Content.Intent.CreateChooser(share, "Share via");
                // The chooser's result comes back to MainActivity under request code
                // MainActivity.ShareLink.
                activity.StartActivityForResult(chooser, MainActivity.ShareLink);
        }

        /// <summary>
        /// Returns true only if the file existed and Delete succeeded; a missing path gives false.
        /// </summary>
        public bool RemoveLocalFile(string path)
        {
            try
            {

                Java.IO.File file = new Java.IO.File(path);

                if (file.Exists())
                {
                    return file.Delete();
                }

                return false;
            }
            catch (Exception exc)
            {
                return false;
            }
        }

        public void PlayOrderVideo(string path)
        {
        }

        public void StopVideo()
        {
        }
    
    }
}
