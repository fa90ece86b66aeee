// Stand-in for the DevExpress layout control (DevExpress is not served here): its items stand in
// rows by their Location; in a row each item keeps its width, an item without a maximum width takes
// the width that is left, and the row of an item without any maximum size takes the height that is
// left. Each item's Control is placed in its item, inside the item's padding.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; }
        public int Right { get; }
        public int Top { get; }
        public int Bottom { get; }
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, Custom }

    public class BaseLayoutItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public Utils.Padding Padding { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public Size TextSize { get; set; }
        public bool TextVisible { get; set; }
        public int TextToControlDistance { get; set; }
        public Locations TextLocation { get; set; }
        public bool AllowHotTrack { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
        public bool FillControlToClientArea { get; set; }
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
        public bool GroupBordersVisible { get; set; }
    }

    public class CustomizationFormOptions
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class ViewOptions
    {
        public bool UseDefaultDragAndDropRendering { get; set; }
    }

    public class LayoutControl : Panel, ISupportInitialize
    {
        public bool AllowCustomization { get; set; }
        public CustomizationFormOptions OptionsCustomizationForm { get; } = new CustomizationFormOptions();
        public ViewOptions OptionsView { get; } = new ViewOptions();
        public LayoutControlGroup Root { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (Root == null)
                return;
            var rows = Root.Items.GroupBy(i => i.Location.Y).OrderBy(r => r.Key).ToList();
            var fixedHeight = rows.Where(r => !r.Any(i => i.MaxSize.IsEmpty)).Sum(r => r.Max(i => i.Size.Height));
            var y = 0;
            foreach (var row in rows)
            {
                var height = row.Any(i => i.MaxSize.IsEmpty) ? Math.Max(ClientSize.Height - fixedHeight, 0) : row.Max(i => i.Size.Height);
                var items = row.OrderBy(i => i.Location.X).ToList();
                var x = items[0].Location.X;
                var fixedWidth = x + items.Where(i => i.MaxSize.Width != 0).Sum(WidthOf);
                foreach (var item in items)
                {
                    var width = item.MaxSize.Width == 0 ? Math.Max(ClientSize.Width - fixedWidth, item.MinSize.Width) : WidthOf(item);
                    if (item is LayoutControlItem { Control: not null } controlItem)
                        controlItem.Control.Bounds = new Rectangle(x + item.Padding.Left, y + item.Padding.Top,
                            width - item.Padding.Left - item.Padding.Right, height - item.Padding.Top - item.Padding.Bottom);
                    x += width;
                }
                y += height;
            }
        }

        private static int WidthOf(BaseLayoutItem item)
        {
            return Math.Max(item.Size.Width, item.MinSize.Width);
        }
    }
}
