// Stand-in for the DevExpress editors that the menu tab uses (DevExpress is not served here): plain
// Windows Forms controls with only the members that the plug-in calls.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.Utils
{
    public enum Locations { Default, Top, Left, Right, Bottom }

    public class AppearanceOptions
    {
        public bool UseBorderColor { get; set; }
    }

    public class AppearanceObject
    {
        public Color BorderColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple }
}

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, MiddleCenter, MiddleLeft }

    public enum DropDownArrowStyle { Default, Show }

    public enum SplitFixedPanel { None, Panel1, Panel2 }

    public class XtraUserControl : UserControl
    {
    }

    public class SimpleButton : Button
    {
        private ImageLocation imageLocation;

        public object StyleController { get; set; }

        public ImageLocation ImageLocation
        {
            get { return imageLocation; }
            set
            {
                imageLocation = value;
                ImageAlign = value == ImageLocation.MiddleLeft ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter;
            }
        }
    }

    /// <summary>
    /// A button whose click opens its drop-down menu under it.
    /// </summary>
    public class DropDownButton : SimpleButton
    {
        public DropDownArrowStyle DropDownArrowStyle { get; set; }
        public PopupMenu DropDownControl { get; set; }
        public BarManager MenuManager { get; set; }

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            DropDownControl?.ShowPopup(PointToScreen(new Point(0, Height)));
        }
    }

    /// <summary>
    /// A panel with a caption line and a border drawn in the appearance's colour.
    /// </summary>
    public class GroupControl : Panel, ISupportInitialize
    {
        public GroupControl()
        {
            Padding = new Padding(2, 20, 2, 2);
            ResizeRedraw = true;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var border = Appearance.Options.UseBorderColor ? Appearance.BorderColor : SystemColors.ControlDark;
            var caption = AppearanceCaption.Options.UseBorderColor ? AppearanceCaption.BorderColor : border;
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, 0, 0, Width - 1, 18);
            using (var pen = new Pen(caption)) e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, 18);
            using (var pen = new Pen(border)) e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            using (var font = new Font(Font, FontStyle.Bold))
                TextRenderer.DrawText(e.Graphics, Text, font, new Point(4, 3), ForeColor);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
            set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// Two panels split side by side, or one above the other when Horizontal is false.
    /// </summary>
    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        public bool Horizontal
        {
            get { return Orientation == Orientation.Vertical; }
            set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
        }

        public int SplitterPosition
        {
            get { return SplitterDistance; }
            set { SplitterDistance = value; }
        }

        public new SplitFixedPanel FixedPanel
        {
            get { return (SplitFixedPanel)base.FixedPanel; }
            set { base.FixedPanel = (FixedPanel)value; }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
