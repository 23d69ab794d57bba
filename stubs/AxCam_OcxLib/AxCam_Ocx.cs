// Stand-in for the document camera's ActiveX control (AxCam_OcxLib.AxCam_Ocx): a device, so a plain
// control, not an AxHost. It is one camera, "USB Camera\n", with the formats yuyv (1) and mjpeg (2) and
// the resolution 1024*768, present only while the environment variable CAM_OCX_IMAGE names an existing
// picture file: the scene in front of the lens, which the open camera shows as its preview and
// CaptureImage writes out.
namespace AxCam_OcxLib
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public class AxCam_Ocx : Control, ISupportInitialize
    {
        private const string Device = "USB Camera\n";
        private const string Resolution = "1024*768";
        private bool opened;

        public AxHost.State OcxState { get; set; }

        private static string Scene
        {
            get { return Environment.GetEnvironmentVariable("CAM_OCX_IMAGE"); }
        }

        public int GetDevCount()
        {
            return File.Exists(Scene) ? 1 : 0;
        }

        public string GetDevFriendName(int index)
        {
            return index < GetDevCount() ? Device : "";
        }

        public int GetFormatCount(int camID)
        {
            return camID < GetDevCount() ? 2 : 0;
        }

        /// <summary>The format code at the index: 1 (yuyv), then 2 (mjpeg).</summary>
        public int GetFormatNumber(int index)
        {
            return index + 1;
        }

        public int GetResolutionCount(int camID, int format)
        {
            return camID < GetDevCount() && (format == 1 || format == 2) ? 1 : 0;
        }

        public string GetResolution(int index)
        {
            return index == 0 ? Resolution : "";
        }

        /// <summary>Opens the camera and shows the scene; 0 when it opened.</summary>
        public int CAM_Open(int camID, int format, int width, int height)
        {
            if (camID >= GetDevCount() || format > 2 || width + "*" + height != Resolution) return -1;
            BackgroundImage = new Bitmap(new MemoryStream(File.ReadAllBytes(Scene)));
            BackgroundImageLayout = ImageLayout.Zoom;
            opened = true;
            return 0;
        }

        public int CAM_Close()
        {
            BackgroundImage = null;
            opened = false;
            return 0;
        }

        public int SetFileType(int fileType)
        {
            return 0;
        }

        public int SetJpgQuanlity(int quality)
        {
            return 0;
        }

        public int SetImageColorMode(int colorMode)
        {
            return 0;
        }

        public int SetAutoCut(int autoCut)
        {
            return 0;
        }

        /// <summary>Writes the picture in front of the lens to the file; 0 when written.</summary>
        public int CaptureImage(string path)
        {
            if (!opened) return -1;
            File.Copy(Scene, path, true);
            return 0;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
