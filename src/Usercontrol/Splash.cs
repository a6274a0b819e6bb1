using System.Drawing;
using System.Windows.Forms;

namespace SmartCone.Usercontrol
{
    /// <summary>
    /// Start-up panel laid over the main window; the form's timer hides it.
    /// </summary>
    public class Splash : UserControl
    {
        public Splash()
        {
            BackColor = Color.White;
            Controls.Add(new Label
            {
                Text = "SmartCone\nCone Flow Meter Sizing\nVersion 1.02.56",
                Font = new Font(FontFamily.GenericSansSerif, 24),
                TextAlign = ContentAlignment.MiddleCenter,
                Dock = DockStyle.Fill
            });
        }
    }
}
