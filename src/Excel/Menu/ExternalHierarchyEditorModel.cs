using System;
using System.ComponentModel;

namespace LormeDor.Plugin.Back.Excel.Menu
{
    /// <summary>
    /// Модель данных для редактирора номенклатуры.
    /// </summary>
    internal class ExternalHierarchyEditorModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Создает новый экземпляр.
        /// </summary>
        public ExternalHierarchyEditorModel()
        {
            // Starts empty so views can bind before data arrives; replacing the list later sends
            // no notification.
            TreeItems = new BindingList<ExternalHierarchyTreeItem>();
        }

        /// <summary>
        /// Позиции дерева.
        /// </summary>
        public BindingList<ExternalHierarchyTreeItem> TreeItems { get; set; }

        /// <summary>
        /// Дата последней ревизии.
        /// </summary>
        public DateTime? LastRevision { get; set; }

        private bool isChanged;

        /// <summary>
        /// Указывает вносились ли изменения и их необходимо отправить на сервер.
        /// </summary>
        public bool IsChanged
        {
            get { return isChanged; }
            set
            {
                isChanged = value;
                // Raised on every assignment, even one repeating the current value.
                FirePropertyChanged("IsChanged");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void FirePropertyChanged(string propertyName)
        {
            // Without subscribers the event is null and nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
