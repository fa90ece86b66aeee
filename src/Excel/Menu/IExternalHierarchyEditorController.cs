/*
 * Contract between the hierarchy editor view and its controller: the shared model, reordering,
 * adding selected products and groups, saving and loading, deleting, closing, and opening a node's
 * editor.
 */
using System.Collections.Generic;
using Resto.Data;

namespace LormeDor.Plugin.Back.Excel.Menu
{
    internal interface IExternalHierarchyEditorController
    {
        // Модель
        ExternalHierarchyEditorModel Model { get; }

        // Основные действия с элементами
        void MoveNodeDown(ExternalHierarchyTreeItem selectedNode);
        void MoveNodeUp(ExternalHierarchyTreeItem selectedNode);
        bool AddSelectedProductsAndGroups(List<ProductTreeEntity> selectedItems);

        // Действия с данными
        void SaveData(bool close);
        void LoadData();

        // Вспомогательные действия
        void DeleteSelectedItems(IList<ExternalHierarchyTreeItem> selectedNodes);
        void Close();
        bool CanClose();
        void CloseWithoutSave();
        void EditNode(ExternalHierarchyTreeItem item);
    }
}
