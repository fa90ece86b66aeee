using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace LormeDor.Plugin.Back.Report.Registration
{
    /// <summary>
    /// The authorization tab's control: it hosts the WPF AutorizationControl over its whole area.
    /// </summary>
    public class AutorizationEditor : UserControl
    {
        public AutorizationEditor()
        {
            Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = new AutorizationControl() });
        }
    }
}
