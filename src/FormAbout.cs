using System.Drawing;
using System.Windows.Forms;

namespace SmartCone
{
    /// <summary>
    /// Modal box with the program's name, its version and OK.
    /// </summary>
    public class FormAbout : Form
    {
        public FormAbout(string version)
        {
            Text = "About SmartCone";
            ClientSize = new Size(300, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(112, 90) };
            Controls.Add(new Label { Text = "SmartCone - Cone Flow Meter Sizing", AutoSize = true, Location = new Point(20, 20) });
            Controls.Add(new Label { Name = "labelVersion", Text = version, AutoSize = true, Location = new Point(20, 50) });
            Controls.Add(buttonOK);
            AcceptButton = buttonOK;
        }
    }
}
