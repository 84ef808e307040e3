using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Monitor.Forms
{
    /// <summary>
    /// Stand-in for the camera viewer (a camera is a device): the window names the object, the
    /// zone and the camera the archive window opened it for, and holds a plain area where the
    /// camera's picture would be.
    /// </summary>
    public class FormVideo : Form
    {
        public FormVideo(MonitoMainForm frm, uint id_obj, uint id_camera, int channel, int zone)
        {
            string objectName = DatabaseHelper.Query("SELECT CONCAT(num, ' - ', name) FROM objects WHERE id = @id",
                r => r.GetString(0), "@id", id_obj).FirstOrDefault();
            DatabaseHelper.GetCamerasStruct camera = DatabaseHelper.GetCameraByID(id_camera);

            Text = "Video: " + objectName;
            ClientSize = new Size(400, 330);
            Label info = new Label
            {
                Dock = DockStyle.Top,
                Height = 40,
                Text = string.Format("Object {0}, zone {1}\r\nCamera {2} ({3}), channel {4}", objectName, zone, camera.name, camera.url, channel)
            };
            Panel picture = new Panel { Dock = DockStyle.Fill, BackColor = Color.DimGray };
            Controls.Add(picture);
            Controls.Add(info);
        }
    }
}
