// Stand-in for the host program's UI helpers (the host can't be had here): entity listeners, the
// question box, the product and group editors, the search box and the tree and menu extensions.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Resto.Data;
using Resto.Framework.Data;

namespace Resto.UI.Common
{
    public enum EntityEventType { Update }

    public static class EntityEventHelper
    {
        /// <summary>
        /// Calls the handler for each saved entity of type T until the owner is disposed.
        /// </summary>
        public static void SubscribeEntityListener<T>(Control owner, Action<T, EntityEventType> handler)
        {
            Action<PersistedEntity, EntityEventType> listener = (entity, eventType) =>
            {
                if (entity is T typed)
                    handler(typed, eventType);
            };
            EntityManager.INSTANCE.EntityChanged += listener;
            owner.Disposed += (sender, e) => EntityManager.INSTANCE.EntityChanged -= listener;
        }
    }

    public class NomenclatureEditorsInstance
    {
        public static NomenclatureEditorsInstance Instance { get; } = new NomenclatureEditorsInstance();

        public void OpenProductEditor(Guid productId)
        {
            OpenProductEditor(EntityManager.INSTANCE.GetAll<Product>().First(p => p.Id == productId));
        }

        public void OpenProductEditor(Product product)
        {
            Edit(product, nameof(Product.Name), nameof(Product.NameLocal), nameof(Product.FullName));
        }

        public void OpenProductGroupEditor(Guid groupId)
        {
            Edit(EntityManager.INSTANCE.GetAll<ProductGroup>().First(g => g.Id == groupId), nameof(ProductGroup.Name), nameof(ProductGroup.NameLocal));
        }

        /// <summary>
        /// A dialog captioned with the entity's name, with a box for each named text property; OK
        /// writes the boxes back and saves the entity.
        /// </summary>
        private static void Edit(ProductTreeEntity entity, params string[] properties)
        {
            using (var form = new Form { Text = entity.Name, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent,
                       MinimizeBox = false, MaximizeBox = false, ClientSize = new Size(360, 30 * properties.Length + 40) })
            {
                var boxes = new List<TextBox>();
                foreach (var property in properties)
                {
                    var top = 8 + 30 * boxes.Count;
                    form.Controls.Add(new Label { Text = property, Location = new Point(8, top + 3), AutoSize = true });
                    boxes.Add(new TextBox { Text = (string)entity.GetType().GetProperty(property).GetValue(entity), Location = new Point(100, top), Width = 250 });
                    form.Controls.Add(boxes.Last());
                }
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(194, 30 * properties.Length + 8) };
                var cancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Location = new Point(275, 30 * properties.Length + 8) };
                form.Controls.AddRange(new Control[] { ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog() != DialogResult.OK)
                    return;
                for (var i = 0; i < properties.Length; i++)
                    entity.GetType().GetProperty(properties[i]).SetValue(entity, boxes[i].Text);
                EntityManager.INSTANCE.Save(entity);
            }
        }
    }

    /// <summary>
    /// A search text box with previous and next buttons; Enter also goes to the next match.
    /// </summary>
    public class RestoSearchControl : UserControl
    {
        private readonly TextBox textBox = new TextBox { Dock = DockStyle.Fill };

        public RestoSearchControl()
        {
            var previous = new Button { Text = "<", Dock = DockStyle.Right, Width = 24 };
            var next = new Button { Text = ">", Dock = DockStyle.Right, Width = 24 };
            previous.Click += (sender, e) => Previous();
            next.Click += (sender, e) => Next();
            textBox.TextChanged += (sender, e) => RefreshNavigation();
            textBox.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                    Next();
            };
            Controls.AddRange(new Control[] { textBox, previous, next });
        }

        public string SearchString => textBox.Text;

        protected virtual void RefreshNavigation()
        {
            SetTextColor(true);
        }

        protected virtual void Next()
        {
        }

        protected virtual void Previous()
        {
        }

        /// <summary>
        /// Red text tells that nothing was found.
        /// </summary>
        protected void SetTextColor(bool found)
        {
            textBox.ForeColor = found ? SystemColors.WindowText : Color.Red;
        }
    }
}

namespace Resto.UI.Common.Helpers
{
    public static class GuiUtil
    {
        public static DialogResult ShowYesNoMessageBox(IWin32Window owner, string text)
        {
            return MessageBox.Show(owner, text, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}

namespace Resto.UI.Common.Controls.Tree
{
    public static class TreeListExtensions
    {
        public static T GetRecord<T>(this TreeList treeList, TreeListNode node) where T : class
        {
            return treeList.GetDataRecordByNode(node) as T;
        }

        public static T GetFocusedRecord<T>(this TreeList treeList) where T : class
        {
            return treeList.GetRecord<T>(treeList.FocusedNode);
        }
    }
}

namespace Resto.UI.Common.ControlExtentions
{
    public static class ContextMenuStripExtensions
    {
        /// <summary>
        /// Shows the menu at the point of the control, moved left where it would pass the limit.
        /// </summary>
        public static void ShowWithRightLimit(this ContextMenuStrip menu, Control control, Point position, int rightLimit)
        {
            menu.Show(control, new Point(Math.Min(position.X, rightLimit - menu.Width), position.Y));
        }
    }
}
